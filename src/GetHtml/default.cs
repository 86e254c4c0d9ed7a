/*
 * Web Forms page where a button click passes the trimmed URL from txtUrl to Function.GetHttpData
 * and puts the returned string in txtResult.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Pub;

namespace GetHtml
{
    public class _Default : System.Web.UI.Page
    {
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected TextBox txtUrl;
        protected Button btn;
        protected TextBox txtResult;

        protected void Page_Load(object sender, EventArgs e)
        {

        }

        protected void btn_Click(object sender, EventArgs e)
        {
            string url = txtUrl.Text.Trim();
            // Blank or whitespace-only input leaves txtResult unchanged.
            if (!string.IsNullOrEmpty(url))
            {
                txtResult.Text = Function.GetHttpData(url);
            }
        }

        private string getHtml(string url)
        {
            System.Net.WebClient myWebClient = new System.Net.WebClient();
            byte[] myDataBuffer = myWebClient.DownloadData(url); //从指定网站下载数据
            // Encoding.Default is the machine's ANSI code page, not the charset the page itself
            // declares.
            return System.Text.Encoding.Default.GetString(myDataBuffer); //如果获取网站页面采用的是GB2312，则使用这句                 
        }

    }
}
