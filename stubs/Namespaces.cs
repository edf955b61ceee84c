// Stand-in: DOTween (DG.Tweening), UnityEngine.EventSystems and UnityEngine.Rendering. The
// game's files import these namespaces but use nothing of them, and DOTween is not served by any
// registry here, so empty declarations are all that the using lines need. An empty namespace
// only exists inside one compilation, so src/Game.csproj compiles this file as well.
namespace DG.Tweening { }
namespace UnityEngine.EventSystems { }
namespace UnityEngine.Rendering { }
