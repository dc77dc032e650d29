// Stand-in for PeterBlum.PollControl (Peter Blum's commercial Poll control), which no package registry serves:
// only what the site calls. The question and its choices ("|" between them) come from the markup; a vote is
// counted in application state; the control shows the poll or the results with their counts, and raises
// Submitted on a vote and on "Show results".
using System;
using System.Collections.Specialized;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace PeterBlum.PollControl
{
    public enum ViewMode
    {
        DisplayPoll,
        DisplayResults
    }

    public class Poll : WebControl, IPostBackDataHandler
    {
        public enum SubmitArgType
        {
            Vote,
            ShowResults
        }

        public class SubmitArgs : EventArgs
        {
            public SubmitArgType fSubmitArgType;
        }

        public delegate void SubmitHandler(object pSender, SubmitArgs pE);

        public event SubmitHandler Submitted;

        public string Question { get; set; } = "";
        public string Choices { get; set; } = "";
        private SubmitArgs submitted;

        public ViewMode xViewMode
        {
            get { return ViewState["ViewMode"] == null ? ViewMode.DisplayPoll : (ViewMode)ViewState["ViewMode"]; }
            set { ViewState["ViewMode"] = value; }
        }

        protected override HtmlTextWriterTag TagKey
        {
            get { return HtmlTextWriterTag.Div; }
        }

        public bool LoadPostData(string postDataKey, NameValueCollection postCollection)
        {
            int choice;
            submitted = new SubmitArgs();
            if (postCollection[postDataKey] == "Show results")
            {
                submitted.fSubmitArgType = SubmitArgType.ShowResults;
            }
            else if (int.TryParse(postCollection[UniqueID + "$choice"], out choice) && choice >= 0 && choice < Choices.Split('|').Length)
            {
                submitted.fSubmitArgType = SubmitArgType.Vote;
                Context.Application.Lock();
                Context.Application[CountKey(choice)] = Count(choice) + 1;
                Context.Application.UnLock();
            }
            else
            {
                submitted = null;
                return false;
            }
            xViewMode = ViewMode.DisplayResults;
            return true;
        }

        public void RaisePostDataChangedEvent()
        {
            if (Submitted != null)
            {
                Submitted(this, submitted);
            }
        }

        protected override void RenderContents(HtmlTextWriter writer)
        {
            string[] choices = Choices.Split('|');
            writer.Write("<div class='poll-question'>{0}</div>", HttpUtility.HtmlEncode(Question));
            for (int i = 0; i < choices.Length; i++)
            {
                if (xViewMode == ViewMode.DisplayPoll)
                {
                    writer.Write("<label><input type='radio' name='{0}$choice' value='{1}' /> {2}</label><br />", UniqueID, i, HttpUtility.HtmlEncode(choices[i]));
                }
                else
                {
                    writer.Write("<div class='poll-result'>{0}: <span class='poll-count'>{1}</span></div>", HttpUtility.HtmlEncode(choices[i]), Count(i));
                }
            }
            if (xViewMode == ViewMode.DisplayPoll)
            {
                writer.Write("<input type='submit' name='{0}' value='Vote' /> <input type='submit' name='{0}' value='Show results' />", UniqueID);
            }
        }

        private string CountKey(int choice)
        {
            return "PeterBlum.Poll." + UniqueID + "." + choice;
        }

        private int Count(int choice)
        {
            object count = Context.Application[CountKey(choice)];
            return count == null ? 0 : (int)count;
        }
    }
}
