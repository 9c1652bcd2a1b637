// Stand-in for the host platform's core assembly: interfaces that the plug-in names but does not call.
namespace PELTELOR.ElreVia.Core.LanguageModel
{
    public interface ILanguageModelProvider { }
}

namespace PELTELOR.ElreVia.Core.Online
{
    public interface IComplexNodeWriter { }

    public interface IServiceTagReader { }
}
