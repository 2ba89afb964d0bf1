// Stand-in for the MSHTML doc-host interface (IDocHostUIHandler) through which a program that hosts
// Internet Explorer's browser gives pages their window.external object and decides on the context menu.
namespace MSHTMLHost
{
    public interface IDocHostUIHandler
    {
        /// <summary>The object that page script reaches as window.external.</summary>
        object GetExternal();

        /// <summary>True when the browser may show its own context menu.</summary>
        bool ShowContextMenu();
    }
}
