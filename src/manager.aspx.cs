/*
 * Serves an administrator page that hides a user grid behind a name and password taken from the
 * application settings, then pages through the tbuser_info table ten rows at a time and lets each
 * row's contact fields be edited. Login computes the row count and page count once and keeps them,
 * with the page size and the 1-based current page index, in four session entries that later
 * postback handlers read back. Each paging or edit event reruns GOData for the current page,
 * rebinds the grid, refreshes the page label through ShowIndex and then resets the arrow
 * visibility through GOUpNextButton, in that order.
 */
namespace EvriVik
{
	using System;
	using System.Data;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using System.Data.SqlClient;
	using System.Configuration;

	/// <summary>
	/// manager 的摘要说明。
	/// </summary>
	public class manager : System.Web.UI.Page
	{
		
	
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.Label Label2;
		protected System.Web.UI.WebControls.TextBox TextBox1;
		protected System.Web.UI.WebControls.TextBox TextBox2;
		protected System.Web.UI.WebControls.Button Button1;
		protected System.Web.UI.WebControls.LinkButton GONEupButton;
		protected System.Web.UI.WebControls.LinkButton GONEnextButton;
		protected System.Web.UI.WebControls.Label GONEnullLabel;
		protected System.Web.UI.WebControls.DataGrid GameOneDayDataGrid;
		protected System.Web.UI.WebControls.Label GONEshowLabel;
		/// <summary>
		/// Running row counter used by GetgoCount; a new page object is built for each request, so
		/// it starts again at zero on every request.
		/// </summary>
		public int gorow;
		private void Page_Load(object sender, System.EventArgs e)
		{
			
			// Only the first request shows the login form; on postbacks control visibility comes
			// back from view state, so a grid switched on by a handler stays shown.
			if(!Page.IsPostBack)
			{
				this.TextBox1.Visible = true;
				this.TextBox2.Visible = true;
				this.Label1.Visible=true;
				this.Label2.Visible=true;
				this.Button1.Visible=true;
				this.GameOneDayDataGrid.Visible = false;       
				this.GONEnextButton.Visible = false;
				this.GONEupButton.Visible = false;
				this.GONEnullLabel.Visible = false;
				this.GONEshowLabel.Visible = false;
				

			}
		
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
			this.GameOneDayDataGrid.CancelCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.GameOneDayDataGrid_CancelCommand);
			this.GameOneDayDataGrid.EditCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.GameOneDayDataGrid_EditCommand);
			this.GameOneDayDataGrid.UpdateCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.GameOneDayDataGrid_UpdateCommand);
			this.Button1.Click += new System.EventHandler(this.Button1_Click);
			this.GONEnextButton.Click += new System.EventHandler(this.GOUpNextClick);
			this.GONEupButton.Click += new System.EventHandler(this.GOUpNextClick);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		
		private void Button1_Click(object sender, System.EventArgs e)
		{
			string managerName =this.TextBox1.Text.ToString();
			string managerpass =this.TextBox2.Text.ToString();
			// Plain string equality against the managerName and managerpass app settings; if
			// either key is missing the setting is null, and a text box value never equals null.
			if(managerName==System.Configuration.ConfigurationSettings.AppSettings["managerName"] && managerpass ==System.Configuration.ConfigurationSettings.AppSettings["managerpass"])
				{
					this.TextBox1.Visible = false;
					this.TextBox2.Visible = false;
					this.Label1.Visible=false;
					this.Label2.Visible=false;
					this.Button1.Visible=false;				
					Response.Write("<script>alert('登录成功！你大爷的！')</script>");
					
					this.GameOneDayDataGrid.Visible = true;
					this.GONEnextButton.Visible = true;
					this.GONEupButton.Visible = true;
					this.GONEnullLabel.Visible = true;
					this.GONEshowLabel.Visible = true;
				
					this.GONEupButton.Visible = true;
					this.GONEnextButton.Visible = true;
					this.GONEnullLabel.Visible = false;
					// With custom paging the grid shows exactly the rows it is given, so GOData
					// must select only the current page, while VirtualItemCount tells the grid the
					// total.
					this.GameOneDayDataGrid.AllowCustomPaging = true;
					this.GameOneDayDataGrid.PageSize =10;
					Session["PageSizego"] = this.GameOneDayDataGrid.PageSize;
					// Page indexes are 1-based here; GOData, GOUpNextButton and GetgoCount all
					// treat 1 as the first page.
					this.GameOneDayDataGrid.CurrentPageIndex = 1;
					Session["CurrentPageIndexgo"] = 1;


					string sqlcount = "select count(*)  from tbuser_info";
					DataView  dvcount = count(sqlcount);
					// count(*) comes back as a SQL int, so the single cell unboxes straight to
					// int; with zero rows, paging is skipped and Countgo and PageCountgo are never
					// stored.
					if((int)dvcount[0][0]==0)
					{
						this.GONEnextButton.Visible = false;
						this.GONEupButton.Visible = false;
						this.GONEnullLabel.Visible = true;
						this.GONEnullLabel.Text = "对不起，没有记录！！！";
				
					}
					else
					{
						this.GameOneDayDataGrid.VirtualItemCount = (int)dvcount[0][0];
						Session["Countgo"] = (int)dvcount[0][0];
						// For example, 23 rows at 10 per page stores 3 pages.
						Session["PageCountgo"] =PageCount((int)dvcount[0][0],GameOneDayDataGrid.PageSize);
						this.GameOneDayDataGrid.DataSource= GOData((int)Session["Countgo"],(int)Session["PageCountgo"],(int)Session["PageSizego"],(int)Session["CurrentPageIndexgo"]);
						this.GameOneDayDataGrid.DataBind(); 
						this.GONEshowLabel.Text =ShowIndex((int)Session["Countgo"],(int)Session["PageCountgo"],(int)Session["CurrentPageIndexgo"]);
						GOUpNextButton();
						
		
					}
					
				}
			else
				{
					Response.Write("<script>alert('对不起您的用户名或密码错误，请重新登陆')</script>");
				}
	
					
		}

		
	

	
		
		/// <summary>
		/// Opens a connection from the strConn setting, fills one DataSet table named count and
		/// returns its default view; the DataSet is disconnected, so the view stays readable after
		/// the connection is closed.
		/// </summary>
		public static DataView count(string sql)
		{
			String strConn=System.Configuration.ConfigurationSettings.AppSettings["strConn"];
			SqlConnection myConn = new SqlConnection(strConn);
			SqlDataAdapter mySda = new SqlDataAdapter();
			myConn.Open();
			mySda.SelectCommand=new SqlCommand();
			mySda.SelectCommand.CommandText = sql;
			mySda.SelectCommand.Connection = myConn;
			DataSet myDs = new DataSet();
			mySda.Fill(myDs,"count");
			DataView myDv = myDs.Tables["count"].DefaultView;
			myConn.Close();
			myConn.Dispose();
			return myDv;
		}
		/// <summary>
		/// Same steps as count, with the table named query; GOData uses it to fetch each page of
		/// rows.
		/// </summary>
		public static DataView query(string sql)
		{
			String strConn=System.Configuration.ConfigurationSettings.AppSettings["strConn"];
			SqlConnection myConn = new SqlConnection(strConn);
			myConn.Open();
			SqlDataAdapter mySda = new SqlDataAdapter();
			mySda.SelectCommand=new SqlCommand();
			mySda.SelectCommand.CommandText = sql;
			mySda.SelectCommand.Connection = myConn;
			DataSet myDs = new DataSet();
			mySda.Fill(myDs,"query");
			DataView myDv = myDs.Tables["query"].DefaultView;
			myConn.Close();
			myConn.Dispose();
			return myDv;
		}

		/// <summary>
		/// 执行update类的sql
		/// </summary>
		public void update(string sql)
		{
			// Runs a statement that returns no rows; the adapter only holds the command, and
			// ExecuteNonQuery needs the connection opened just above.
			String strConn=System.Configuration.ConfigurationSettings.AppSettings["strConn"];
			SqlConnection myConn = new SqlConnection(strConn);
			myConn.Open();
			SqlDataAdapter mySda = new SqlDataAdapter();
			mySda.UpdateCommand=new SqlCommand();
			mySda.UpdateCommand.CommandText = sql;
			mySda.UpdateCommand.Connection = myConn;
			mySda.UpdateCommand.ExecuteNonQuery();
			myConn.Close();
			myConn.Dispose();

		}

		/// <summary>
		/// 执行带参数的update类的sql
		/// </summary>
		private void update(string sql, SqlParameter[] parameters)
		{
			String strConn=System.Configuration.ConfigurationSettings.AppSettings["strConn"];
			// The using block closes the connection even when ExecuteNonQuery throws.
			using(SqlConnection myConn = new SqlConnection(strConn))
			{
				myConn.Open();
				SqlDataAdapter mySda = new SqlDataAdapter();
				mySda.UpdateCommand=new SqlCommand();
				mySda.UpdateCommand.CommandText = sql;
				mySda.UpdateCommand.Connection = myConn;
				foreach(SqlParameter parameter in parameters)
					mySda.UpdateCommand.Parameters.Add(parameter);
				mySda.UpdateCommand.ExecuteNonQuery();
			}

		}

		/// <summary>
		/// 数据的页数
		/// </summary>
		public int PageCount(int count,int pagesize)
		{
			int countpage; 
			// Rounds up: 23 rows at 10 per page gives 23%10=3, so 2+1=3 pages, while 20 rows gives
			// exactly 2; a pagesize of zero throws DivideByZeroException.
			if (count%pagesize==0)
				countpage=count/pagesize;
			else
				countpage=(count/pagesize)+1;
			return countpage;
		}

		/// <summary>
		/// 输出在label上的字符串
		/// </summary>
		public string ShowIndex(int count,int countpage,int CurrentPageIndex)
		{
			// Builds the label text from the total row count followed by current page over page
			// count, e.g. 23 rows shown as page 2 of 3.
			return "共"+count+"项 "+CurrentPageIndex+"/"+countpage+"页";
		}

		/// <summary>
		/// 返回每页的数据
		/// </summary>
		public DataView GOData(int count ,int pagecount,int pagesize ,int index)
		{
			string gosql;
			// Rows are shown newest first by user_date; pagesurp is how many rows the last page
			// holds when the total is not a multiple of the page size.
			int pagesurp = count%pagesize;
			// The first else pairs with the inner if and the second else with the outer one, so
			// full pages and an evenly filled last page both use the nested-top query.
			if(pagecount==index)
				if(pagesurp!=0)
					{
						// A short last page holds the oldest pagesurp rows: with 23 rows at 10 per
						// page it takes the 3 oldest, which are rows 21 to 23, and sorts them
						// newest first.
						gosql = "select * from (select top "+pagesurp+" *  from tbuser_info order by user_date) as a  order by user_date DESC" ;
						return query(gosql);
					}
					else
					{
						gosql ="select  * from (select top "+pagesize+"* from (select top "+pagesize*index+" * from tbuser_info  order by User_date desc)as a  order by User_date )as b  order by  User_date  DESC";
						return query(gosql);
					}
			else
			{
				// Takes the newest pagesize*index rows, keeps the oldest pagesize of those and
				// re-sorts them descending; page 2 at 10 per page takes the newest 20 and keeps
				// ranks 11 to 20.
				gosql ="select  * from (select top "+pagesize+"* from (select top "+pagesize*index+" * from tbuser_info  order by User_date desc)as a  order by User_date )as b order by  User_date  DESC";
				return query(gosql);
			}
			
		}



		/// <summary>
		/// 点击上下页的按钮
		/// </summary>
		private void GOUpNextClick(object sender, System.EventArgs e)
		{ 
			string gocommandname = ((LinkButton)sender).CommandName;
			// Both arrows share this handler and are told apart by CommandName; any other name
			// leaves the index as it is and just rebinds. The index is not clamped here, so
			// keeping it within 1 to PageCountgo depends on GOUpNextButton hiding the arrow at
			// each end.
			switch (gocommandname)
			{
				case "goup":
					Session["CurrentPageIndexgo"]=(int)Session["CurrentPageIndexgo"]-1;
					break;
				case "gonext":
					Session["CurrentPageIndexgo"]=(int)Session["CurrentPageIndexgo"]+1;
					break;
			}
			this.GameOneDayDataGrid.DataSource= GOData((int)Session["Countgo"],(int)Session["PageCountgo"],(int)Session["PageSizego"],(int)Session["CurrentPageIndexgo"]);
			this.GameOneDayDataGrid.DataBind();
			this.GONEshowLabel.Text =ShowIndex((int)Session["Countgo"],(int)Session["PageCountgo"],(int)Session["CurrentPageIndexgo"]);
			GOUpNextButton();
		}

		/// <summary>
		/// 对按钮的判断
		/// </summary>
		public void GOUpNextButton()
		{
			if((int)Session["CurrentPageIndexgo"] == 1)
				this.GONEupButton.Visible = false;

			else
				this.GONEupButton.Visible = true;

			// Equals on the two boxed ints compares their values, where == on object would compare
			// references; with a single page both arrows end up hidden.
			if(Session["CurrentPageIndexgo"].Equals(Session["PageCountgo"]))
				this.GONEnextButton.Visible = false;

			else
				this.GONEnextButton.Visible = true;
		}


		/// <summary>
		/// 获取每页的行号
		/// </summary>
		public int GetgoCount()
		{
			// Each call within a request yields the next row number counted across all pages: the
			// third call on page 3 at 10 per page returns 3 + 10*2 = 23.
			gorow++;
			return gorow+(int)Session["PageSizego"]*((int)Session["CurrentPageIndexgo"]-1);
		}
		#region 编辑数据
		private void GameOneDayDataGrid_EditCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
			// Puts the clicked row into edit mode; the data source is not kept across postbacks,
			// so the current page is fetched again before binding.
			this.GameOneDayDataGrid.EditItemIndex = e.Item.ItemIndex;

			this.GameOneDayDataGrid.DataSource	=	GOData((int)Session["Countgo"],(int)Session["PageCountgo"],(int)Session["PageSizego"],(int)Session["CurrentPageIndexgo"]);

			this.GameOneDayDataGrid.DataBind();
			this.GONEshowLabel.Text =ShowIndex((int)Session["Countgo"],(int)Session["PageCountgo"],(int)Session["CurrentPageIndexgo"]);
			GOUpNextButton();
		}
		#endregion

		#region 编辑数据
		private void GameOneDayDataGrid_CancelCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
			// -1 leaves edit mode, then the same page is reloaded and rebound.
			this.GameOneDayDataGrid.EditItemIndex = -1;
			this.GameOneDayDataGrid.DataSource	=	GOData((int)Session["Countgo"],(int)Session["PageCountgo"],(int)Session["PageSizego"],(int)Session["CurrentPageIndexgo"]);
			this.GameOneDayDataGrid.DataBind();
			this.GONEshowLabel.Text =ShowIndex((int)Session["Countgo"],(int)Session["PageCountgo"],(int)Session["CurrentPageIndexgo"]);
			GOUpNextButton();
		}
		#endregion

		#region 更新数据
		private void GameOneDayDataGrid_UpdateCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
			// Cells 1, 4, 5, 7 and 8 must render a TextBox as their first control in edit mode,
			// otherwise the cast throws; other columns are not written back.
			string UserName = ((TextBox)e.Item.Cells[1].Controls[0]).Text;
			string Usercity = ((TextBox)e.Item.Cells[4].Controls[0]).Text;
			string Userad = ((TextBox)e.Item.Cells[5].Controls[0]).Text;
			string Usermphone = ((TextBox)e.Item.Cells[7].Controls[0]).Text;
			string Userphone = ((TextBox)e.Item.Cells[8].Controls[0]).Text;

			// The edited values travel as parameters through the parameterized update overload,
			// and the row is chosen by the grid's data key for the edited item.
			string gosql = "update tbuser_info set User_RName=@UserName ,User_City=@UserCity,User_Add=@UserAdd,User_Mphone=@UserMphone,User_phone=@UserPhone where UserID=@UserID";

			update(gosql, new SqlParameter[] {
				new SqlParameter("@UserName", UserName),
				new SqlParameter("@UserCity", Usercity),
				new SqlParameter("@UserAdd", Userad),
				new SqlParameter("@UserMphone", Usermphone),
				new SqlParameter("@UserPhone", Userphone),
				new SqlParameter("@UserID", this.GameOneDayDataGrid.DataKeys[e.Item.ItemIndex].ToString())
			});
			// Edit mode is left only after the update has run, then the page is reloaded so the
			// grid shows the stored values.
			this.GameOneDayDataGrid.EditItemIndex = -1;
			this.GameOneDayDataGrid.DataSource	=	GOData((int)Session["Countgo"],(int)Session["PageCountgo"],(int)Session["PageSizego"],(int)Session["CurrentPageIndexgo"]);

			this.GameOneDayDataGrid.DataBind();
			this.GONEshowLabel.Text =ShowIndex((int)Session["Countgo"],(int)Session["PageCountgo"],(int)Session["CurrentPageIndexgo"]);
			GOUpNextButton();
		}
		#endregion
	}
}
