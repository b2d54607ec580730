// Lists every compile error of a set of C# files (declarations and method bodies alike), for .ci/prune.py.
using System.Collections.Concurrent;
using Microsoft.CodeAnalysis;
using Microsoft.CodeAnalysis.CSharp;
// usage: diag <sources.txt> <refs.txt>: prints "path<TAB>code<TAB>message" for every error
var sources = File.ReadAllLines(args[0]).Where(l => l.Length > 0).ToArray();
// Each non-empty line of the second file is a path to an assembly loaded as a metadata reference.
var refs = File.ReadAllLines(args[1]).Where(l => l.Length > 0).Select(p => MetadataReference.CreateFromFile(p)).ToArray();
// Parsing as C# 7.3 makes newer syntax show up as errors, and #if blocks for these symbols are
// compiled.
var opts = new CSharpParseOptions(LanguageVersion.CSharp7_3, preprocessorSymbols: new[] { "DEBUG", "TRACE", "NET", "NET10_0", "NETCOREAPP" });
// The path is stored as the tree's file path so that Fmt can print it.
var trees = sources.AsParallel().Select(p => CSharpSyntaxTree.ParseText(File.ReadAllText(p), opts, p)).ToArray();
var comp = CSharpCompilation.Create("Game", trees, refs, new CSharpCompilationOptions(OutputKind.DynamicallyLinkedLibrary, allowUnsafe: true, concurrentBuild: true));
var bag = new ConcurrentBag<string>();
foreach (var d in comp.GetDeclarationDiagnostics()) if (d.Severity == DiagnosticSeverity.Error) bag.Add(Fmt(d));
// Method-body errors are gathered per tree in parallel, which is why a concurrent bag collects
// them.
Parallel.ForEach(trees, t => { foreach (var d in comp.GetSemanticModel(t).GetMethodBodyDiagnostics()) if (d.Severity == DiagnosticSeverity.Error) bag.Add(Fmt(d)); });
foreach (var d in comp.GetParseDiagnostics()) if (d.Severity == DiagnosticSeverity.Error) bag.Add(Fmt(d));
// Distinct drops errors reported by more than one pass, and sorting gives a stable order despite
// the parallel collection.
foreach (var s in bag.Distinct().OrderBy(x => x)) Console.WriteLine(s);
// Tabs and newlines are replaced so that each error stays one three-column line, and diagnostics
// without a source tree get an empty path.
static string Fmt(Diagnostic d) => (d.Location.SourceTree?.FilePath ?? "") + "\t" + d.Id + "\t" + d.GetMessage().Replace("\t", " ").Replace("\n", " ");
