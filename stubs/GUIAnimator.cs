// Stand-in for the GUIAnimator asset, only named in a using directive.
namespace GUIAnimator { }
