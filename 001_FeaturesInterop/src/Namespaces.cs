// Form nav bar namespaces that the bridge's using directives name; nothing of them is used here.
namespace QBFormNavBar.PerfMon { }
namespace QBFormNavBar.Tracing { }
namespace QBFormNavBar.BackgroundTask { }
namespace QBFormNavBar.DataStore.CustomIcons { }
namespace QBFormNavBar.Parser { }
namespace QBFormNavBar.States { }
