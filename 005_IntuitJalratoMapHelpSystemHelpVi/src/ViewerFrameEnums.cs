using System;

using Intuit.Jalrato.Map.HelpSystem.HelpDataAccess;
using Intuit.Jalrato.Map.HelpSystem.HelpViewer.Frames;

namespace Intuit.Jalrato.Map.HelpSystem.HelpViewer
{
    public enum FrameStyle
    {
        None = 0,
        Docked = 1,
        Floating = 2,
        Mini = 3,
    }

    public enum PanelLayout
    {
        /// <summary>
        /// A layout of None means the layout has not been initialized yet, so it should not be
        /// treated as a choice of panels.
        /// </summary>
        None = 0,                               // Display Layout has not been initialized yet
        RtlAndSearchAndFullTopic = 1,           // Search Results/Recommendations, Topic Body and a Tri-factor of TOC panel - Table of Contents, Index and Glossary tab
        SearchAndFullTopic = 2,                 // Search Results/Recommendations/TOC/Index/Glossary and Topic Body
        MinimalTopicOnly = 3,                   // Frame layout with no nav Pane
    }

    /// <summary>
    /// Rtl through Topic take the values 0 to 2 in order, so any code that uses these as indexes
    /// depends on them staying that way.
    /// </summary>
    public enum BrowserType
    {
        Rtl = 0,
        Search = 1,
        Topic = 2, 
        Community = 3
    }

}
