// Empty stand-ins for the namespaces of asset packages that are not here; the scripts only name them in `using`.
namespace Chronos { }
namespace Cinemachine { }
namespace Integrated.SoS { }
namespace Integrated.Systems.InventorySystem { }
namespace UnityStandardAssets.ImageEffects { }
namespace UnityEngine.SceneManagement { }
