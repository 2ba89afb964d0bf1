using System;
using System.Drawing;
using System.Windows.Forms;
using Intuit.Jalrato.Map.HelpSystem.HelpSearch;

namespace Intuit.Jalrato.Map.HelpSystem.HelpViewerSub.Controls
{
    /// <summary>
    /// The feedback panel under an article: "Was this article helpful?" with Yes and No. An answer is
    /// tracked with the article it is about and thanked for; Reset starts it again for another article.
    /// </summary>
    public class BottomEndPanel : UserControl
    {
        private readonly Label mQuestion = new Label { Text = "Was this article helpful?", AutoSize = true, Location = new Point(8, 10) };
        private readonly Button mYes = new Button { Text = "Yes", Location = new Point(8, 34), Width = 60, AutoSize = true };
        private readonly Button mNo = new Button { Text = "No", Location = new Point(74, 34), Width = 60, AutoSize = true };
        private string mUri;
        private SearchType mType;
        private string mUrlPosition;
        private string mHelpItemId;

        public BottomEndPanel()
        {
            BackColor = CommonConstants.TOPICDETAILS_VIEWER_BACK_COLOR;
            Controls.AddRange(new Control[] { mQuestion, mYes, mNo });
            mYes.Click += (s, e) => Answer("yes");
            mNo.Click += (s, e) => Answer("no");
        }

        /// <summary>The article the next answer is about.</summary>
        public void Reset(string uri, SearchType type, string urlPosition, string helpItemId)
        {
            mUri = uri;
            mType = type;
            mUrlPosition = urlPosition;
            mHelpItemId = helpItemId;
            mQuestion.Text = "Was this article helpful?";
            mYes.Visible = mNo.Visible = true;
            Enabled = true;
        }

        /// <summary>Gives the feedback box the window's skin.</summary>
        public void SkinFeedbackBox()
        {
            BackColor = CommonConstants.TOPICDETAILS_VIEWER_BACK_COLOR;
        }

        private void Answer(string helpful)
        {
            UtilRoutines.DoTracking("IHArticleFeedbackEvent", "Helpful=\"" + helpful + "\" Type=\"" + mType + "\" URL=\"" + mUri + "\" URLPosition=\"" + mUrlPosition + "\" HelpItemID=\"" + mHelpItemId + "\"");
            mQuestion.Text = "Thank you for your feedback.";
            mYes.Visible = mNo.Visible = false;
        }
    }
}
