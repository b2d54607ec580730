#!/usr/bin/env python3
"""Rewrites the Compile Remove list of Game.csproj (between the 'not yet in the build' markers): compiles the game's
files with Roslyn (.ci/diag), which reports every error at once, leaves out each file that an error names, and repeats
until none is left; files of the Repeats group stay out. Errors in stubs/ stop it (they are the stand-ins' own faults).
Usage: python3 .ci/prune.py            rewrite the list
       python3 .ci/prune.py --errors   print every error with all the game's files in, and change nothing"""
import glob, os, re, subprocess, sys

os.chdir(os.path.dirname(os.path.abspath(__file__)) + "/..")
root = os.getcwd()
PROJ = "Game.csproj"
BEGIN, END = "<!-- not yet in the build: BEGIN -->", "<!-- not yet in the build: END -->"
DIAG = ".ci/diag/bin/Release/net10.0/diag.dll"

def run(*a):
    return subprocess.run(list(a), capture_output=True, text=True)

run("dotnet", "build", ".ci/diag/diag.csproj", "-c", "Release", "-nologo", "-v:q")
out = run("dotnet", "msbuild", PROJ, "-t:Build", "-getItem:ReferencePathWithRefAssemblies", "-nologo").stdout
refs = re.findall(r'"FullPath":\s*"([^"]+)"', out)
open("/tmp/prune-refs.txt", "w").write("\n".join(refs))
s = open(PROJ, encoding="utf-8").read()
a, b = s.index(BEGIN), s.index(END)
repeats = set(re.findall(r'<Compile Remove="([^"]+)"', s[:a] + s[b:]))
game = sorted(p for p in glob.glob("001_BattleTowerServer/src/**/*.cs", recursive=True) +
              glob.glob("002_battle/src/**/*.cs", recursive=True) if p not in repeats)
plugins = sorted(glob.glob("stubs/Plugins/**/*.cs", recursive=True))

def errors(excluded):
    open("/tmp/prune-src.txt", "w").write("\n".join(os.path.join(root, p) for p in game + plugins if p not in excluded))
    errs = {}
    for line in run("dotnet", DIAG, "/tmp/prune-src.txt", "/tmp/prune-refs.txt").stdout.splitlines():
        p, code, msg = (line.split("\t") + ["", ""])[:3]
        errs.setdefault(os.path.relpath(p, root) if p else "(none)", []).append(code + " " + msg)
    return errs

if "--errors" in sys.argv:
    for p, e in sorted(errors(set()).items()):
        for x in e: print(p + "\t" + x)
    sys.exit(0)

removed = set()
while True:
    errs = errors(removed)
    bad = [p for p in errs if not p.startswith(("001_BattleTowerServer/", "002_battle/"))]
    if bad:
        for p in bad: print(p, errs[p][:4])
        print("errors outside the game's files: stopping"); sys.exit(1)
    if not errs: break
    removed |= set(errs)
    print("%d files with errors, %d left out" % (len(errs), len(removed)), flush=True)
s = open(PROJ, encoding="utf-8").read()
a, b = s.index(BEGIN) + len(BEGIN), s.index(END)
open(PROJ, "w", encoding="utf-8").write(s[:a] + "".join('\n    <Compile Remove="%s" />' % p for p in sorted(removed)) + "\n    " + s[b:])
print("build list written: %d files left out" % len(removed))
