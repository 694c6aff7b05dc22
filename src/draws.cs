/*
 * Serves a PNG showing a random four-digit code and stores the code in Session["VNum"], where
 * ESubmit's Button2 checks the typed value against it. Page_Load generates and saves the digits
 * before Validate_Code draws them and ends the response.
 */
using System;
using System.Drawing;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace EvriVik
{
	public class draws : System.Web.UI.Page
	{
	
		private void Page_Load(object sender, System.EventArgs e)
		{
			if (!IsPostBack)
			{
				string st_rand=GenerateRandom(4);  //随机4位数
				Session["VNum"]=st_rand; 
				Validate_Code(st_rand);
			}
		}

        //验证码
		private void Validate_Code(string VNum)
		{
			// Width is 11.5 pixels per character, truncated, so 4 digits give a 46 by 20 pixel
			// bitmap.
			int i_Test_width=(Int32)(VNum.Length*11.5);
			Bitmap bmp = new Bitmap(i_Test_width,20);   //创建图片背景
			Graphics g = Graphics.FromImage(bmp);
			Font myFont=new Font("Bookman Old Style", 12);
			g.Clear(Color.Firebrick);    //清除画面，填充背景
			g.DrawString(VNum, myFont, Brushes.Gainsboro, 2, 2);
  
			System.IO.MemoryStream ms = new System.IO.MemoryStream();
			bmp.Save(ms,System.Drawing.Imaging.ImageFormat.Png);
			Response.ClearContent();
			Response.ContentType = "image/Png";
			Response.BinaryWrite(ms.ToArray());  //输出图像
			g.Dispose();         //释放资源
			myFont.Dispose();
			bmp.Dispose();
			// Ends the response so only the PNG bytes reach the browser, not page markup.
			Response.End();
		}
		//产生随机数
		private static char[] constant = 
			{
				'0','1','2','3','4','5','6','7','8','9'
			};
		public static string GenerateRandom(int Length)
		{
			System.Text.StringBuilder newRandom = new System.Text.StringBuilder(Length);
			// A new Random seeded from the clock on each call; each loop step picks one of the ten
			// digits, so length 4 yields strings like "0472".
			System.Random rd = new Random();
			for (int i=0; i<Length; i++)
			{
				newRandom.Append(constant[rd.Next(constant.Length)]);
			}
			return newRandom.ToString();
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
			this.Load += new System.EventHandler(this.Page_Load);
		}

		#endregion
	}
}
