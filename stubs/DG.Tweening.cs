// Stand-in for the DG.Tweening tween package: the namespace alone, as no member of it is called.
namespace DG.Tweening { }
