// Stand-in for the namespaces that files import and never use (DS, DS2.*, CoE.swiftJSON, DG.Tweening).
// An empty namespace declaration is enough for `using` to resolve, so they hold no types.
namespace DS {}
namespace DS2.IAP {}
namespace DS2.Flow {}
namespace DS2.UI.Flow {}
namespace DS2.UI.NGUI.Flow {}
namespace DS2.UI.NGUI.RootPage {}
namespace DS2.UI.NGUI.Menu {}
namespace CoE.swiftJSON {}
namespace DG.Tweening {}
