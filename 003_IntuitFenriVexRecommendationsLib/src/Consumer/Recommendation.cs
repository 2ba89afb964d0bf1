using System;

namespace Intuit.FenriVex.RecommendationsLib.Consumer
{
    /// <summary>
    /// A recommendation as the consumer shows it; each engine fills it from its own source and
    /// decides what a click does.
    /// </summary>
    public abstract class Recommendation
    {
        public string Id { get; protected set; }
        public string Action { get; protected set; }
        public string Content { get; protected set; }
        public string Creative { get; protected set; }
        public string Product { get; protected set; }
        public float Score { get; protected set; }
        public bool Takeover { get; protected set; }
        public Uri FeedbackUri { get; protected set; }
        public string ImagePath { get; protected set; }
        public string ToolTip { get; protected set; }
        public string Visibility { get; protected set; }

        public abstract void OnClick();
    }
}
