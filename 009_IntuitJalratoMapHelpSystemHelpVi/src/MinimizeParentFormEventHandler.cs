/*
 * A void callback that receives the sending object and a plain EventArgs, so it carries no extra
 * data.
 */
using System;

namespace Intuit.Jalrato.Map.HelpSystem.HelpViewerSub
{
    public delegate void MinimizeParentFormEventHandler(object sender, EventArgs e);
}
