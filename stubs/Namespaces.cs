// Stand-in: the namespaces that the scripts import and use nothing from, declared empty.
namespace InControl { }
namespace XInputDotNetPure { }
namespace UnityStandardAssets.ImageEffects { }
