// Stand-in for DOTween, which no registry here serves: the scripts only name these namespaces in
// `using`, so they are declared empty.
namespace DG.Tweening { }
namespace DG.Tweening.Core { }
namespace DG.Tweening.Plugins.Core.PathCore { }
namespace DG.Tweening.Plugins.Options { }
