// Stand-in for namespaces of the maker's SDK that the game names in a `using` and takes nothing from (Lantevan.GLF_UI,
// DataCenter.Utils, CAlert). A namespace exists in the assembly only if it holds a type, hence the empty ones here.
namespace Lantevan.GLF_UI { class Empty { } }
namespace DataCenter.Utils { class Empty { } }
namespace CAlert { class Empty { } }
