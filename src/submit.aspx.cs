/*
 * Drives a two-step sign-up form held in Panel1 and Panel2: the first step checks the page
 * validators, the province, city and address posted as plain form fields, and a check code kept in
 * Session["VNum"], then swaps to the next panel. The chosen place and address are kept in view
 * state so that the final step, which requires the terms check box, can send them with the
 * personal details and preference choices to op1.submit. The current panel number lives in
 * ViewState["PanelNumber"], starting at 1, and the forward and back buttons move it by one.
 */
namespace EvriVik
{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;

	/// <summary>
	/// submit 的摘要说明。
	/// </summary>
	public class Submit : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
		protected System.Web.UI.WebControls.Label lblUserName;
		protected System.Web.UI.WebControls.TextBox txtUserName;
		protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator7;
		protected System.Web.UI.WebControls.Label lblSex;
		protected System.Web.UI.WebControls.RadioButtonList RadioButtonList7;
		protected System.Web.UI.WebControls.RequiredFieldValidator valrEmail;
		protected System.Web.UI.WebControls.Label lblEmail;
		protected System.Web.UI.WebControls.TextBox txtEmail;
		protected System.Web.UI.WebControls.RegularExpressionValidator valeEmail;
		protected System.Web.UI.WebControls.Label lblBirthday;
		protected System.Web.UI.WebControls.DropDownList ddlYear;
		protected System.Web.UI.WebControls.Label lblYear;
		protected System.Web.UI.WebControls.DropDownList ddlMonth;
		protected System.Web.UI.WebControls.Label lblMonth;
		protected System.Web.UI.WebControls.DropDownList ddlDay;
		protected System.Web.UI.WebControls.Label lblDays;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator3;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator4;
		protected System.Web.UI.WebControls.Label Label14;
		protected System.Web.UI.WebControls.Label lblAddress;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator7;
		protected System.Web.UI.WebControls.Label lblMPhone;
		protected System.Web.UI.WebControls.TextBox txtMPhone;
		protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator3;
		protected System.Web.UI.WebControls.Label Label4;
		protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator2;
		protected System.Web.UI.WebControls.Label Label16;
		protected System.Web.UI.WebControls.RadioButtonList RadioButtonList8;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator5;
		protected System.Web.UI.WebControls.Label Label21;
		protected System.Web.UI.WebControls.TextBox TextBox4;
		protected System.Web.UI.WebControls.Button Button3;
		protected System.Web.UI.WebControls.Panel Panel1;

		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.RadioButtonList RadioButtonList9;
		protected System.Web.UI.WebControls.Label Label15;
		protected System.Web.UI.WebControls.RadioButtonList RadioButtonList10;
		protected System.Web.UI.WebControls.Label Label17;
		protected System.Web.UI.WebControls.RadioButtonList RadioButtonList12;
		protected System.Web.UI.WebControls.Label Label19;
		protected System.Web.UI.WebControls.RadioButtonList RadioButtonList11;
		protected System.Web.UI.WebControls.Label Label2;
		protected System.Web.UI.WebControls.RadioButtonList RadioButtonList13;
		protected System.Web.UI.WebControls.Label Label3;
		protected System.Web.UI.WebControls.RadioButtonList RadioButtonList14;
		protected System.Web.UI.WebControls.CheckBox CheckBox2;
		protected System.Web.UI.WebControls.Button Button4;
		protected System.Web.UI.WebControls.Button Button1;
		protected System.Web.UI.WebControls.Panel Panel2;
		static string City;
		static string address;
		protected System.Web.UI.WebControls.TextBox TextBox1;
		
			/// <summary>
			/// Created with each page instance; Button1_Click passes every collected field to it in
			/// one call.
			/// </summary>
			Operation.op op1 = new Operation.op();
		
		
	

		/// <summary>
		/// PanelNumber is set once, on the first request; later postbacks read it back from view
		/// state, where the panel buttons update it.
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			if(!Page.IsPostBack)
				ViewState["PanelNumber"]=1;
		}

		#region Web 窗体设计器生成的代码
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
			this.Button3.Click += new System.EventHandler(this.Button3_Click);
			this.Button4.Click += new System.EventHandler(this.Button4_Click);
			this.Button1.Click += new System.EventHandler(this.Button1_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		

		private void Button1_Click(object sender, System.EventArgs e)
		{
			// The whole submission depends on the terms check box; nothing is read or sent while
			// it is clear.
			if(CheckBox2.Checked)
				
				{
				string username = this.txtUserName.Text.ToString();
				string sex = this.RadioButtonList7.SelectedValue.ToString();
				// Joins the three drop-down values with '-', e.g. 1990, 5 and 3 give 1990-5-3.
				string birth=this.ddlYear.SelectedValue.ToString()+'-'+this.ddlMonth.SelectedValue.ToString()+'-'+this.ddlDay.SelectedValue.ToString();
				string email = this.txtEmail.Text.ToString();
				string mphone =this.txtMPhone.Text.ToString();
				string phone = this.TextBox1.Text.ToString();
				string floor = this.RadioButtonList9.SelectedValue.ToString();
				string berth =this.RadioButtonList10.SelectedValue.ToString();
				
				string sitting = this.RadioButtonList8.SelectedValue.ToString();
				string flight = this.RadioButtonList12.SelectedValue.ToString();
				string airport = this.RadioButtonList11.SelectedValue.ToString();
				string ruzhu = this.RadioButtonList13.SelectedValue.ToString();
				string doing = this.RadioButtonList14.SelectedValue.ToString();
				// These locals shadow the static fields of the same names and come from the view
				// state written by Button3_Click, so they are null unless that handler ran earlier
				// on this page.
				string City = (string)ViewState["City"];
				string address = (string)ViewState["address"];

				op1.submit(username,sex,birth,City,address,email,mphone,phone,floor,berth,sitting,flight,airport,ruzhu,doing);

				
				// Shows the confirmation, then the script sends the browser to service_07.htm.
				Response.Write("<script   language='javascript'>alert('提交成功!!!请保存与我们的联系，谢谢');window.location='service_07.htm'</script>");
				
		
				}
			else
				{
				Response.Write("<script>alert('对不起，您没有接受服务条款')</script>");
				}
			
			
			
			
		}

		private void Button3_Click(object sender, System.EventArgs e)
		{
			// Stops when any validator on the page fails, before the form fields are read.
			if(!Page.IsValid)
				return;
			// province, city and newlocation are read from the raw posted form rather than from
			// server controls, and the first two are joined with '-'.
			string City= Request.Form["province"].ToString()+'-'+Request.Form["city"].ToString();
			string address =Request.Form["newlocation"].ToString();
			// Stored before the checks below, so view state keeps these values even when a check
			// rejects them.
			ViewState["City"]=City;
			ViewState["address"]=address;
			// Matches the combined text when both selectors still show their placeholder entries;
			// the later checks catch a placeholder or missing address and either part left empty.
			if(City =="请选择省份名-请选择城市名")
				Response.Write("<script>alert('您还没有选择省份城市！')</script>");
			
			else if(address ==null || address =="请选择省份名请选择城市名")
				Response.Write("<script>alert('您还没有或者正确填写地址！！')</script>");
			else if(Request.Form["province"].ToString()=="" ||Request.Form["city"].ToString() =="")
				Response.Write("<script>alert('您还没有选择省份城市！')</script>");
			else
			{
				string rand = (string)Session["VNum"];
				// The check code is compared by exact string equality with the session value; a
				// missing session value is null and matches no text box value.
				if(rand == TextBox4.Text.ToString())
				{
					// Builds control IDs from the counter, e.g. 1 hides Panel1 and shows Panel2;
					// FindControl must find a Panel with each ID, or the cast or the Visible
					// assignment fails.
					string Panel1Number="Panel"+ViewState["PanelNumber"].ToString();
					ViewState["PanelNumber"]=(int)ViewState["PanelNumber"]+1;
					string Panel2Number="Panel"+ViewState["PanelNumber"].ToString();
                
					Panel PanelControl = (Panel)this.FindControl(Panel2Number);
					PanelControl.Visible=true;
					PanelControl=(Panel)this.FindControl(Panel1Number);
					PanelControl.Visible=false;

				}
				else
				{
					Response.Write("<script>alert('验证码错误，请重新输入')</script>");
				}
			}

		}

		private void Button4_Click(object sender, System.EventArgs e)
		{
			// Mirrors the forward step: hides the current panel and shows the one before it, e.g.
			// PanelNumber 2 goes back to Panel1.
			string Panel2Number="Panel"+ViewState["PanelNumber"].ToString();
			ViewState["PanelNumber"]=(int)ViewState["PanelNumber"]-1;
			string Panel1Number="Panel"+ViewState["PanelNumber"].ToString();
                
			Panel PanelControl = (Panel)this.FindControl(Panel2Number);
			PanelControl.Visible=false;
			PanelControl=(Panel)this.FindControl(Panel1Number);
			PanelControl.Visible=true;
		}
	}
}
