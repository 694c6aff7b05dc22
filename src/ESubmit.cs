/*
 * Runs a multi-step application form whose steps are panels named Panel1, Panel2 and so on,
 * tracked by a PanelNumber counter kept in ViewState across postbacks. The counter starts at 1 on
 * the first request. Button2 moves forward only when validation passes and the typed code matches
 * the Session["VNum"] value set by the draws image page, while Button3 moves back. Button1
 * finishes the form: when the terms checkbox is ticked, it gathers every field, composes dates and
 * a phone string from several controls, and passes them to op1.submit before alerting and
 * redirecting.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace EvriVik
{
	public class ESubmit : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Panel Panel1;
		protected System.Web.UI.WebControls.TextBox TextBox1;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
		protected System.Web.UI.WebControls.TextBox TextBox2;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
		protected System.Web.UI.WebControls.RadioButtonList RadioButtonList1;
		protected System.Web.UI.WebControls.TextBox TextBox3;
		protected System.Web.UI.WebControls.TextBox TextBox4;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator10;
		protected System.Web.UI.WebControls.DropDownList DropDownList18;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator3;
		protected System.Web.UI.WebControls.DropDownList DropDownList13;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator28;
		protected System.Web.UI.WebControls.DropDownList DropDownList10;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator12;
		protected System.Web.UI.WebControls.TextBox TextBox5;
		protected System.Web.UI.WebControls.DropDownList DropDownList17;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator13;
		protected System.Web.UI.WebControls.DropDownList DropDownList12;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator8;
		protected System.Web.UI.WebControls.DropDownList DropDownList11;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator14;
		protected System.Web.UI.WebControls.TextBox TextBox8;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator6;
		protected System.Web.UI.WebControls.TextBox TextBox16;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator27;
		protected System.Web.UI.WebControls.TextBox TextBox15;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator26;
		protected System.Web.UI.WebControls.TextBox TextBox12;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator25;
		protected System.Web.UI.WebControls.TextBox TextBox18;
		protected System.Web.UI.WebControls.TextBox TextBox17;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator23;
		protected System.Web.UI.WebControls.RegularExpressionValidator valeEmail;
		protected System.Web.UI.WebControls.TextBox TextBox10;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator5;
		protected System.Web.UI.WebControls.TextBox TextBox11;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator24;
		protected System.Web.UI.WebControls.TextBox TextBox7;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator7;
		protected System.Web.UI.WebControls.TextBox TextBox6;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator4;
		protected System.Web.UI.WebControls.TextBox Textbox19;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator9;
		protected System.Web.UI.WebControls.TextBox TextBox14;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator16;
		protected System.Web.UI.WebControls.Button Button2;
		protected System.Web.UI.WebControls.Button Button1;
		protected System.Web.UI.WebControls.Button Button3;
		protected System.Web.UI.WebControls.RadioButtonList RadioButtonList4;
		protected System.Web.UI.WebControls.TextBox TextBox13;
		protected System.Web.UI.WebControls.TextBox TextBox9;
		protected System.Web.UI.WebControls.RadioButtonList RadioButtonList3;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator11;
		protected System.Web.UI.WebControls.DropDownList DropDownList2;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator15;
		protected System.Web.UI.WebControls.DropDownList DropDownList1;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator29;
		protected System.Web.UI.WebControls.DropDownList DropDownList3;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator30;
		protected System.Web.UI.WebControls.DropDownList DropDownList4;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator31;
		protected System.Web.UI.WebControls.DropDownList DropDownList5;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator32;
		protected System.Web.UI.WebControls.DropDownList DropDownList6;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator33;
		protected System.Web.UI.WebControls.DropDownList DropDownList19;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator34;
		protected System.Web.UI.WebControls.DropDownList DropDownList20;
		protected System.Web.UI.WebControls.RadioButtonList RadioButtonList2;
		protected System.Web.UI.WebControls.Panel Panel2;
		protected System.Web.UI.WebControls.CheckBox CheckBox1;
	
		public ESubmit()
		{
		}
		private Operation.op op1=new Operation.op();

		private void Page_Load(object sender, System.EventArgs e)
		{
			if (!IsPostBack)
			{
				// Set only on the first request. On postbacks the counter is restored from
				// ViewState, so resetting it here would send the wizard back to the first panel.
				this.ViewState["PanelNumber"]=1;
			}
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
			this.Button2.Click += new System.EventHandler(this.Button2_Click);
			this.Button3.Click += new System.EventHandler(this.Button3_Click);
			this.Button1.Click += new System.EventHandler(this.Button1_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		private void Button1_Click(object sender, System.EventArgs e)
		{
			// Stops when any validator failed; Page.IsValid reflects the validators run for this
			// postback before the click handler.
			if(!Page.IsValid)
				return;
			// Submission needs the terms checkbox ticked; otherwise only a refusal alert is
			// written and op1.submit is never called.
			if (CheckBox1.Checked==true)
			{
				// The two boxes are joined with no separator, so "ab" and "cd" give "abcd".
				string name=TextBox1.Text.ToString()+TextBox2.Text.ToString();
				string sex=RadioButtonList1.SelectedValue.ToString();
				// Three selected values joined by hyphens, so "1980", "05" and "03" give
				// "1980-05-03"; hkdate below follows the same pattern.
				string year=DropDownList18.SelectedValue.ToString()+"-"+DropDownList13.SelectedValue.ToString()+"-"+DropDownList10.SelectedValue.ToString();
				string zip=TextBox10.Text.ToString();
				string telephone=TextBox11.Text.ToString();
				string email=TextBox17.Text.ToString();
				string email2=TextBox18.Text.ToString();
				// The first two boxes are concatenated directly and the last two follow after
				// hyphens, so "a", "b", "c", "d" give "ab-c-d".
				string international=TextBox8.Text.ToString()+TextBox16.Text.ToString()+"-"+TextBox15.Text.ToString()+"-"+TextBox12.Text.ToString();
				string countryAndRegion=TextBox3.Text.ToString();
				string residence=TextBox4.Text.ToString();
				string province=DropDownList2.SelectedValue.ToString();
				string town=TextBox5.Text.ToString();
				string hkdate=DropDownList17.SelectedValue.ToString()+"-"+DropDownList12.SelectedValue.ToString()+"-"+DropDownList11.SelectedValue.ToString();
				string docType=RadioButtonList2.SelectedValue.ToString();
				string Male=RadioButtonList3.SelectedValue.ToString();
				string studyStatus=RadioButtonList4.SelectedValue.ToString();
				string application=TextBox13.Text.ToString();
				// Same reshaping as the feedback pages: quotes are doubled first, then spaces
				// become &nbsp; and CRLF pairs become <br>. Only this field is treated this way.
				application=application.Replace("'","''");
				application=application.Replace(" ","&nbsp;");
				application=application.Replace("\r\n","<br>");
				string industry=TextBox7.Text.ToString();
				string company=TextBox6.Text.ToString();
				string companyAddress=Textbox19.Text.ToString();
				string companyTel=TextBox9.Text.ToString();
				// Two hyphen-joined triples separated by the character 至, the first from
				// DropDownList20, 19 and 6, the second from 5, 4 and 3. For example,
				// "2001","09","01" and "2004","07","01" give "2001-09-01至2004-07-01".
				string studyDate=DropDownList20.SelectedValue.ToString()+"-"+DropDownList19.SelectedValue.ToString()+"-"+DropDownList6.SelectedValue.ToString()+"至"+DropDownList5.SelectedValue.ToString()+"-"+DropDownList4.SelectedValue.ToString()+"-"+DropDownList3.SelectedValue.ToString();
				string study=DropDownList1.SelectedValue.ToString();
				
				// All arguments are positional strings, so their order must match op1.submit's
				// parameters exactly; a swap compiles and passes values under the wrong
				// parameters.
				op1.submit(name,sex,year,zip,telephone,email,email2,international,countryAndRegion,residence,province,town,hkdate,docType,Male,studyStatus,application,industry,company,companyAddress,companyTel,studyDate,study);
				Response.Write("<script   language='javascript'>alert('Congratulations! ! ! Successful applicants');window.location='Eng_Service_06.htm'</script>");

			}
			else
				Response.Write("<script>alert('You also did not accept the terms and conditions of service for evrivik')</script>");
		}

		private void Button2_Click(object sender, System.EventArgs e)
		{
			if(!Page.IsValid)
				return;
			// The code drawn by the draws page. It is null if that image was never requested in
			// this session, and then the comparison below fails.
			string rand=(string)Session["VNum"];    //当前表单验证码
			// Exact string equality with the typed text; surrounding spaces in the input make it
			// fail and show the error alert.
			if (rand==TextBox14.Text.ToString())
			{
				// The current name is built before the increment and the new one after. Starting
				// from 1, "Panel1" is hidden, "Panel2" is shown and ViewState then holds 2.
				string CurrentPanelName="Panel"+this.ViewState["PanelNumber"].ToString();
				this.ViewState["PanelNumber"]=(int)this.ViewState["PanelNumber"]+1;
				string NextPanelName="Panel"+this.ViewState["PanelNumber"].ToString();
				// A panel with the new number must exist; otherwise FindControl yields null and
				// setting Visible throws.
				Panel Next_panel=(Panel)this.FindControl(NextPanelName);
				Next_panel.Visible=true;
				Next_panel =(Panel)this.FindControl(CurrentPanelName);
				Next_panel.Visible=false;
			}
			else
				Response.Write("<script>alert('验证码错误，请重新输入')</script>");
		}

		//上一个按钮的事件，在这里要减1
		private void Button3_Click(object sender, System.EventArgs e)
		{
			// Mirrors Button2 in reverse, without checking Page.IsValid or the code, so invalid
			// fields do not block moving back. From 2 it hides "Panel2" and shows "Panel1".
			string CurrentPanelName="Panel"+this.ViewState["PanelNumber"].ToString();
			this.ViewState["PanelNumber"]=(int)this.ViewState["PanelNumber"]-1;
			string NextPanelName="Panel"+this.ViewState["PanelNumber"].ToString();
			Panel Next_panel=(Panel)this.FindControl(CurrentPanelName);
			Next_panel.Visible=false;
			Next_panel =(Panel)this.FindControl(NextPanelName);
			Next_panel.Visible=true;
		}
	}
}
