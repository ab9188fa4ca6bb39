// Plain stand-in for the Unity engine: namespaces the scripts only name in `using`. A namespace
// reaches another assembly only through a type, so each holds one empty marker.
namespace UnityEngine.SceneManagement { internal class SceneManagementNamespace { } }
namespace UnityEngine.EventSystems { internal class EventSystemsNamespace { } }
