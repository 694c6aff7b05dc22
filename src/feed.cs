/*
 * Handles the Chinese feedback form with the same flow as the English page. After validation it
 * reshapes the message, passes email and text to op1.feed, then alerts and redirects to
 * service_07.htm.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace EvriVik
{
	public class feed : System.Web.UI.Page
	{

		protected System.Web.UI.WebControls.TextBox TextBox1;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
		protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator7;
		protected System.Web.UI.WebControls.TextBox TextBox2;
		protected System.Web.UI.WebControls.RequiredFieldValidator valrEmail;
		protected System.Web.UI.WebControls.CustomValidator CustomValidator1;
		protected System.Web.UI.WebControls.Button Button1;
	
		public feed()
		{
		}

		private Operation.op op1=new Operation.op();

		private void Page_Load(object sender, System.EventArgs e)
		{
			
		}

		#region Web Form 设计器生成的代码
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{    
			this.CustomValidator1.ServerValidate += new System.Web.UI.WebControls.ServerValidateEventHandler(this.CustomValidator1_ServerValidate);
			this.Button1.Click += new System.EventHandler(this.Button1_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		private void Button1_Click(object sender, System.EventArgs e)
		{
			// Returns without storing anything when any validator, including the length check
			// below, failed for this postback.
			if(!Page.IsValid)
				return;
			string email=TextBox1.Text.ToString();
			string content=TextBox2.Text.ToString();
			// Quotes are doubled before spaces become &nbsp; and CRLF pairs become <br>, so "it's
			// ok" becomes "it''s&nbsp;ok". A lone LF is left as it is.
			content=content.Replace("'","''");
			content=content.Replace(" ","&nbsp;");
			content=content.Replace("\r\n","<br>");
			
			op1.feed(email,content);
			Response.Write("<script   language='javascript'>alert('谢谢您的宝贵意见，我们会一直努力的！！！');window.location='service_07.htm'</script>");
		}

		private void CustomValidator1_ServerValidate(object source, System.Web.UI.WebControls.ServerValidateEventArgs args)
		{
			// Valid unless the validated control's value is longer than 1000 characters; 1000
			// itself passes.
			args.IsValid=true;
			if(args.Value.Length>1000)
				args.IsValid=false;
		}

	}
}
