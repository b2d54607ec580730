#!/usr/bin/env python3
"""Rewrites the Compile Remove list of Game.csproj: builds with every first-commit file in, leaves out each
file that a build error names, and repeats until the build passes. Errors in stubs/ stop it (they are the
stand-ins' own faults). Usage: python3 .ci/prune.py [--keep] (--keep starts from the current list)."""
import re, subprocess, sys, os

os.chdir(os.path.dirname(os.path.abspath(__file__)) + "/..")
PROJ = "Game.csproj"
BEGIN, END = "<!-- not yet in the build: BEGIN -->", "<!-- not yet in the build: END -->"
ERR = re.compile(r"^(?:\s*\d+>)?(.+?)\((\d+),\d+\): error ([A-Z]+\d+): (.*?)(?: \[.*\])?$")

def read():
    s = open(PROJ, encoding="utf-8").read()
    a, b = s.index(BEGIN) + len(BEGIN), s.index(END)
    return s, set(re.findall(r'<Compile Remove="([^"]+)"', s[a:b])), a, b

def write(removed):
    s, _, a, b = read()
    body = "".join('\n    <Compile Remove="%s" />' % p for p in sorted(removed))
    open(PROJ, "w", encoding="utf-8").write(s[:a] + body + "\n    " + s[b:])

def build():
    r = subprocess.run(["dotnet", "build", PROJ, "-nologo", "-v:q", "-clp:NoSummary;ErrorsOnly"],
                       capture_output=True, text=True)
    errs = {}
    root = os.getcwd() + "/"
    for line in r.stdout.splitlines():
        m = ERR.match(line.strip())
        if m:
            p = m.group(1).replace("\\", "/")
            if p.startswith(root): p = p[len(root):]
            errs.setdefault(p, []).append(m.group(3) + " " + m.group(4))
    return r.returncode, errs, r.stdout

def main():
    _, removed, _, _ = read()
    if "--keep" not in sys.argv:
        removed = set()
    for rnd in range(60):
        write(removed)
        code, errs, out = build()
        if code == 0:
            print("build passes with %d files left out" % len(removed)); return 0
        bad = [p for p in errs if not (p.startswith("001_BattleTowerServer/") or p.startswith("002_battle/"))]
        if bad:
            for p in bad: print(p, errs[p][:5])
            print("errors outside the game's files: stopping"); return 1
        if not errs:
            print(out[-3000:]); return 1
        removed |= set(errs)
        print("round %d: %d files with errors, %d left out" % (rnd, len(errs), len(removed)), flush=True)
    return 1

sys.exit(main())
