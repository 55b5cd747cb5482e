// Stand-in for the FCKeditor web control (FredCK.FCKeditorV2.FCKeditor), a third-party rich-text editor that no
// package registry serves. It renders a plain <textarea> named after the control's UniqueID holding Value, and on
// postback takes the posted text back into Value. Posted HTML needs ValidateRequest="false" on the page, as with
// the real control.
using System.Collections.Specialized;
using System.Web.UI;

namespace FredCK.FCKeditorV2
{
    [ValidationProperty("Value")]
    public class FCKeditor : Control, IPostBackDataHandler
    {
        public string Value
        {
            get
            {
                object o = ViewState["Value"];
                return o == null ? string.Empty : (string)o;
            }
            set { ViewState["Value"] = value; }
        }

        protected override void Render(HtmlTextWriter writer)
        {
            writer.AddAttribute(HtmlTextWriterAttribute.Id, ClientID);
            writer.AddAttribute(HtmlTextWriterAttribute.Name, UniqueID);
            writer.AddAttribute(HtmlTextWriterAttribute.Rows, "15");
            writer.AddAttribute(HtmlTextWriterAttribute.Style, "width:100%");
            writer.RenderBeginTag(HtmlTextWriterTag.Textarea);
            writer.WriteEncodedText(Value);
            writer.RenderEndTag();
        }

        public bool LoadPostData(string postDataKey, NameValueCollection postCollection)
        {
            string posted = postCollection[postDataKey];
            if (posted == null || posted == Value)
            {
                return false;
            }
            Value = posted;
            return true;
        }

        public void RaisePostDataChangedEvent()
        {
        }
    }
}
