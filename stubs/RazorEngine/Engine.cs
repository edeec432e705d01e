// A stand-in for RazorEngine, because that package is not served here. It holds what 001's
// DlgReportRazorBase, ReceiptUtil and 022's reports call: Engine.Razor (IRazorEngineService).RunCompile, Razor.Parse,
// TemplateCompilationException and the template base class. Templates are parsed by the served
// Microsoft.AspNet.Razor (System.Web.Razor) and compiled through CodeDom (csc on .NET, mcs on Mono).
using System;
using System.CodeDom;
using System.CodeDom.Compiler;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Web.Razor;
using Microsoft.CSharp;
using RazorEngine.Templating;

namespace RazorEngine
{
    /// <summary>
    /// The shared engine, as RazorEngine's Engine.Razor.
    /// </summary>
    public static class Engine
    {
        private static readonly IRazorEngineService _razor = new RazorEngineService();

        public static IRazorEngineService Razor
        {
            get { return _razor; }
        }
    }

    /// <summary>
    /// The older static entry point: compiles the template for the model's type and runs it.
    /// </summary>
    public static class Razor
    {
        public static string Parse(string template)
        {
            return Engine.Razor.RunCompile(template, null, null, null);
        }

        public static string Parse<T>(string template, T model)
        {
            return Engine.Razor.RunCompile(template, null, model == null ? typeof(T) : model.GetType(), model);
        }
    }
}

namespace RazorEngine.Templating
{
    public interface IRazorEngineService
    {
        string RunCompile(string template, string name, Type modelType, object model);
    }

    public class RazorEngineService : IRazorEngineService
    {
        private const string TemplateNamespace = "RazorEngine.Dynamic";

        private readonly ConcurrentDictionary<string, Type> _cache = new ConcurrentDictionary<string, Type>();

        /// <summary>
        /// Compiles the template (once per name, model type and text) and runs it with the model,
        /// returning the text it writes.
        /// </summary>
        public string RunCompile(string template, string name, Type modelType, object model)
        {
            if (template == null)
                throw new ArgumentNullException("template");
            if (model != null && (modelType == null || !modelType.IsInstanceOfType(model)))
                modelType = model.GetType();
            if (modelType != null && !IsVisible(modelType))
                modelType = typeof(object);

            var key = string.Format("{0}|{1}|{2}", name, modelType, template);
            var templateType = _cache.GetOrAdd(key, k => Compile(template, modelType));
            var instance = (ITemplate)Activator.CreateInstance(templateType);
            instance.SetModel(model);
            return instance.Run();
        }

        private static bool IsVisible(Type type)
        {
            return type.IsVisible && type.GetGenericArguments().All(IsVisible);
        }

        private static Type Compile(string template, Type modelType)
        {
            var className = "Template_" + Guid.NewGuid().ToString("N");
            // "@model T" only names the model type; the type given to RunCompile is used.
            template = System.Text.RegularExpressions.Regex.Replace(template, @"^[ \t]*@model[ \t]+[^\r\n]*\r?\n?", "", System.Text.RegularExpressions.RegexOptions.Multiline);
            var host = new RazorEngineHost(new CSharpRazorCodeLanguage())
            {
                DefaultNamespace = TemplateNamespace,
                DefaultClassName = className,
                DefaultBaseClass = typeof(TemplateBase).FullName
            };
            foreach (var ns in new[] { "System", "System.Collections", "System.Collections.Generic", "System.Linq", "System.Text" })
                host.NamespaceImports.Add(ns);

            GeneratorResults results;
            using (var reader = new StringReader(template))
                results = new RazorTemplateEngine(host).GenerateCode(reader, className, TemplateNamespace, null);

            if (!results.Success)
            {
                var parserErrors = results.ParserErrors.Select(e => new CompilerError(string.Empty, e.Location.LineIndex + 1, e.Location.CharacterIndex + 1, "RAZOR", e.Message));
                throw new TemplateCompilationException(parserErrors, template);
            }

            var unit = results.GeneratedCode;
            var templateClass = unit.Namespaces.Cast<CodeNamespace>().SelectMany(n => n.Types.Cast<CodeTypeDeclaration>()).First(t => t.Name == className);
            templateClass.BaseTypes.Clear();
            templateClass.BaseTypes.Add(new CodeTypeReference(typeof(TemplateBase<>).MakeGenericType(modelType ?? typeof(object))));

            var parameters = new CompilerParameters { GenerateInMemory = true, GenerateExecutable = false, IncludeDebugInformation = false };
            foreach (var location in References(modelType))
                parameters.ReferencedAssemblies.Add(location);

            CompilerResults compiled;
            using (var provider = new CSharpCodeProvider())
            {
                compiled = provider.CompileAssemblyFromDom(parameters, unit);
                if (compiled.Errors.HasErrors)
                {
                    string source;
                    using (var writer = new StringWriter())
                    {
                        provider.GenerateCodeFromCompileUnit(unit, writer, new CodeGeneratorOptions());
                        source = writer.ToString();
                    }
                    throw new TemplateCompilationException(compiled.Errors.Cast<CompilerError>().Where(e => !e.IsWarning), source);
                }
            }
            return compiled.CompiledAssembly.GetType(TemplateNamespace + "." + className, true);
        }

        /// <summary>
        /// Every assembly the program has loaded from a file, with the model's assembly and the
        /// assemblies it references, so a template can use any of their types.
        /// </summary>
        private static IEnumerable<string> References(Type modelType)
        {
            var assemblies = new List<Assembly>(AppDomain.CurrentDomain.GetAssemblies());
            assemblies.Add(typeof(TemplateBase).Assembly);
            assemblies.Add(typeof(Microsoft.CSharp.RuntimeBinder.Binder).Assembly);
            if (modelType != null)
            {
                assemblies.Add(modelType.Assembly);
                foreach (var reference in modelType.Assembly.GetReferencedAssemblies())
                {
                    try { assemblies.Add(Assembly.Load(reference)); }
                    catch (Exception) { }
                }
            }

            var seen = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            foreach (var assembly in assemblies)
            {
                string location;
                try { location = assembly.IsDynamic ? null : assembly.Location; }
                catch (NotSupportedException) { location = null; }
                if (string.IsNullOrEmpty(location) || assembly == typeof(object).Assembly)
                    continue;
                if (seen.Add(assembly.GetName().Name))
                    yield return location;
            }
        }
    }

    /// <summary>
    /// Thrown when a template does not parse or its code does not compile.
    /// </summary>
    [Serializable]
    public class TemplateCompilationException : Exception
    {
        public TemplateCompilationException(IEnumerable<CompilerError> errors, string sourceCode)
            : base("Unable to compile template. " + string.Join(Environment.NewLine, errors.Select(e => e.ToString())))
        {
            Errors = errors.ToList().AsReadOnly();
            SourceCode = sourceCode;
        }

        public System.Collections.ObjectModel.ReadOnlyCollection<CompilerError> Errors { get; private set; }

        public string SourceCode { get; private set; }
    }
}
