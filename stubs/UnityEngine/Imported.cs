// Namespaces of Unity that the scripts import and use nothing from; an empty class keeps each one in the assembly.
namespace UnityEngine.AI { internal static class Imported { } }
namespace UnityEngine.Audio { internal static class Imported { } }
namespace UnityEngine.Animations { internal static class Imported { } }
