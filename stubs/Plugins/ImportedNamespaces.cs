// Stand-in for the namespaces of Unity plug-ins that the game's files only import (DOTween, the highlighting
// system, ET's config, a protobuf library, an HTTP library, a social SDK): nothing in them is used, and a
// namespace from another assembly exists only through a type, so each holds an empty internal one.
namespace DG.Tweening { internal static class ImportedOnly { } }
namespace HighlightingSystem { internal static class ImportedOnly { } }
namespace Egametang.Config { internal static class ImportedOnly { } }
namespace LibProtoBuf { internal static class ImportedOnly { } }
namespace LibProtoBuf.IO { internal static class ImportedOnly { } }
namespace Ghost.Http { internal static class ImportedOnly { } }
namespace SBSocial { internal static class ImportedOnly { } }
