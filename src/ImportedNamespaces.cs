// These namespaces are named only by `using` lines in the game's scripts and hold nothing the
// code uses; an empty declaration is enough for the `using` line.
namespace ProtoTip { }
namespace ProtoRoleFight { }
namespace ProtoTaskActive { }
namespace ProtoNetMsgID { }
namespace Shared { }
namespace Config { }
namespace DataTable { }
namespace EGame.UI { }
