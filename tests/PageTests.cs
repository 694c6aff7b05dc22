/*
 * Drives the running site through a browser without scripts and checks both the rendered pages and
 * the rows left in the database. Each field array fills one form panel, and tests append the
 * captcha or checkbox pairs they need. The feedback and application tests post panels in sequence
 * on one Browser, whose cookies keep the session, then query the table by an email unique to that
 * test. The manager tests reseed tbuser_info, log in, and click grid buttons by posting the
 * postback targets found in the page.
 */
using System;
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

namespace EvriVik.Tests
{
	/// <summary>
	/// IClassFixture gives every test in the class one started site and so one shared database;
	/// tests tell their rows apart by distinct emails or by clearing tbuser_info first.
	/// </summary>
	public class PageTests : IClassFixture<Site>
	{
		/// <summary>
		/// Pairs for the first panel of submit.aspx, with Button3 as its button; the captcha box
		/// TextBox4 is left for each test to add.
		/// </summary>
		static readonly string[] submitPanel1 = { "txtUserName", "张三", "RadioButtonList7", "女", "txtEmail", "zs@example.com", "ddlYear", "1980", "ddlMonth", "5", "ddlDay", "17",
			"province", "广东", "city", "广州", "newlocation", "天河路1号", "txtMPhone", "13800138000", "TextBox1", "020-12345678", "RadioButtonList8", "靠窗", "Button3", "下一步" };
		static readonly string[] submitPanel2 = { "RadioButtonList9", "高楼层", "RadioButtonList10", "下铺", "RadioButtonList12", "上午", "RadioButtonList11", "需要",
			"RadioButtonList13", "四星级", "RadioButtonList14", "旅游", "Button1", "提交" };
		/// <summary>
		/// Pairs for the first panel of ESubmit.aspx; TextBox14 takes the captcha and is added by
		/// each test.
		/// </summary>
		static readonly string[] esubmitPanel1 = { "TextBox1", "Chan", "TextBox2", "Tai Man", "RadioButtonList1", "Female", "TextBox3", "China", "TextBox4", "Kowloon",
			"DropDownList18", "1985", "DropDownList13", "2", "DropDownList10", "28", "TextBox5", "Mong Kok", "DropDownList17", "2027", "DropDownList12", "9", "DropDownList11", "1",
			"TextBox8", "+", "TextBox16", "852", "TextBox15", "2", "TextBox12", "12345678", "TextBox18", "b@example.com", "TextBox17", "a@example.com", "TextBox10", "999077",
			"TextBox11", "23456789", "TextBox7", "IT", "TextBox6", "ACME", "Textbox19", "1 Queen's Road", "Button2", "Next" };
		/// <summary>
		/// TextBox13 holds a double space and a CRLF so the test can check how the page escapes
		/// free text.
		/// </summary>
		static readonly string[] esubmitPanel2 = { "RadioButtonList4", "Full-time", "TextBox13", "I'd like  to\r\nstudy", "TextBox9", "2345", "RadioButtonList3", "Single",
			"DropDownList2", "Guangdong", "DropDownList1", "Business", "DropDownList20", "2027", "DropDownList19", "9", "DropDownList6", "1",
			"DropDownList5", "2029", "DropDownList4", "6", "DropDownList3", "30", "RadioButtonList2", "Passport", "Button1", "Submit" };

		/// <summary>
		/// Browser.Post writes pairs into a dictionary in order, so a later pair replaces an
		/// earlier one with the same name; this is how tests swap in another email or province.
		/// </summary>
		static string[] With(string[] fields, params string[] more) => fields.Concat(more).ToArray();

		[Fact]
		public void CaptchaIsPngOfFourDigitsKeptInSession()
		{
			var b = new Browser();
			var image = b.Http.GetAsync(Site.Url + "draws.aspx").Result;
			Assert.Equal("image/png", image.Content.Headers.ContentType.MediaType.ToLower());
			Assert.Equal(new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G' }, image.Content.ReadAsByteArrayAsync().Result.Take(4));
			Assert.Matches("^[0-9]{4}$", b.Http.GetStringAsync(Site.Url + "vnum.aspx").Result);
		}

		[Theory]
		[InlineData("feed.aspx", "谢谢您的宝贵意见", "service_07.htm", "提交")]
		[InlineData("EFeed.aspx", "Thank you the valued suggestion", "Eng_Service_06.htm", "Submit")]
		public void FeedbackIsStored(string page, string thanks, string next, string button)
		{
			var b = new Browser();
			b.Get(page);
			string email = page + "@example.com";
			b.Post(page, "TextBox1", email, "TextBox2", "It's  good\r\nthanks", "Button1", button);
			Assert.Contains("alert('" + thanks, b.Page);
			Assert.Contains("window.location='" + next + "'", b.Page);
			var rows = Site.Sql("select Feed_Content from tbfeed where Feed_Email=@p0", email);
			// The stored text is escaped: the quote is doubled, each space becomes &nbsp; and CRLF
			// becomes <br>.
			Assert.Equal("It''s&nbsp;&nbsp;good<br>thanks", ((DataRow)Assert.Single(rows.Rows))[0]);
		}

		[Fact]
		public void FeedbackOverThousandCharactersIsRefused()
		{
			var b = new Browser();
			b.Get("feed.aspx");
			// 1001 characters is one over the limit named in the message, so the page shows that
			// message with no alert and stores nothing.
			b.Post("feed.aspx", "TextBox1", "long@example.com", "TextBox2", new string('x', 1001), "Button1", "提交");
			Assert.DoesNotContain("alert(", b.Page);
			Assert.Contains("建议不能超过1000字", b.Page);
			Assert.Empty(Site.Sql("select * from tbfeed where Feed_Email=@p0", "long@example.com").Rows);
		}

		[Fact]
		public void ChineseApplicationIsStored()
		{
			var b = new Browser();
			b.Get("submit.aspx");
			// The captcha is read after the page GET, so it matches the digits the session holds
			// when panel 1 is posted.
			b.Post("submit.aspx", With(submitPanel1, "TextBox4", b.Captcha()));
			b.Post("submit.aspx", With(submitPanel2, "CheckBox2", "on"));
			Assert.Contains("window.location='service_07.htm'", b.Page);
			var row = (DataRow)Assert.Single(Site.Sql("select * from tbuser_info where User_Email=@p0", "zs@example.com").Rows);
			// Skip(1) passes over the first column. The birth date is joined from year, month and
			// day as 1980-5-17, and the city as province-city, 广东-广州.
			Assert.Equal(new object[] { "张三", "女", "1980-5-17", "广东-广州", "天河路1号", "zs@example.com", "13800138000", "020-12345678",
				"高楼层", "下铺", "靠窗", "上午", "需要", "四星级", "旅游" }, row.ItemArray.Skip(1).Take(15));
		}

		[Fact]
		public void ChineseApplicationErrorPaths()
		{
			var b = new Browser();
			b.Get("submit.aspx");
			string code = b.Captcha();
			// A wrong code is four digits that differ from the real one: 1111 when the real code
			// is 0000, and 0000 otherwise.
			b.Post("submit.aspx", With(submitPanel1, "TextBox4", code == "0000" ? "1111" : "0000"));
			Assert.StartsWith("<script>alert('验证码错误，请重新输入')", b.Page);
			Assert.DoesNotContain("CheckBox2", b.Page);
			// Both selects keep their prompt texts, which the page reports as no province or city
			// chosen.
			b.Post("submit.aspx", With(submitPanel1, "TextBox4", code, "province", "请选择省份名", "city", "请选择城市名"));
			Assert.StartsWith("<script>alert('您还没有选择省份城市！')", b.Page);
			b.Post("submit.aspx", With(submitPanel1, "TextBox4", code, "txtEmail", "noterms@example.com"));
			Assert.Contains("CheckBox2", b.Page);
			// Button4 goes back to panel 1, where the captcha box shows again.
			b.Post("submit.aspx", "Button4", "上一步");
			Assert.Contains("TextBox4", b.Page);
			Assert.DoesNotContain("CheckBox2", b.Page);
			b.Post("submit.aspx", With(submitPanel1, "TextBox4", code, "txtEmail", "noterms@example.com"));
			b.Post("submit.aspx", submitPanel2);
			// Panel 2 was posted without CheckBox2, so the terms were not accepted and no row
			// exists for this email.
			Assert.StartsWith("<script>alert('对不起，您没有接受服务条款')", b.Page);
			Assert.Empty(Site.Sql("select * from tbuser_info where User_Email=@p0", "noterms@example.com").Rows);
		}

		[Fact]
		public void EnglishApplicationIsStored()
		{
			var b = new Browser();
			b.Get("ESubmit.aspx");
			b.Post("ESubmit.aspx", With(esubmitPanel1, "TextBox14", b.Captcha()));
			b.Post("ESubmit.aspx", With(esubmitPanel2, "CheckBox1", "on"));
			Assert.Contains("window.location='Eng_Service_06.htm'", b.Page);
			var row = (DataRow)Assert.Single(Site.Sql("select * from tbEuser_info where EUser_Email=@p0", "a@example.com").Rows);
			// Surname and given name are joined without a space, the phone parts become
			// +852-2-12345678, and the two study dates become 2027-9-1至2029-6-30.
			Assert.Equal(new object[] { "ChanTai Man", "Female", "1985-2-28", "999077", "23456789", "a@example.com", "b@example.com", "+852-2-12345678", "China", "Kowloon",
				"Guangdong", "Mong Kok", "2027-9-1", "Passport", "Single", "Full-time", "I''d&nbsp;like&nbsp;&nbsp;to<br>study", "IT", "ACME", "1 Queen's Road", "2345",
				"2027-9-1至2029-6-30", "Business" }, row.ItemArray.Skip(1).Take(23));
		}

		[Fact]
		public void EnglishApplicationErrorPaths()
		{
			var b = new Browser();
			b.Get("ESubmit.aspx");
			string code = b.Captcha();
			b.Post("ESubmit.aspx", With(esubmitPanel1, "TextBox14", code == "0000" ? "1111" : "0000"));
			Assert.StartsWith("<script>alert('验证码错误，请重新输入')", b.Page);
			Assert.DoesNotContain("CheckBox1", b.Page);
			b.Post("ESubmit.aspx", With(esubmitPanel1, "TextBox14", code, "TextBox17", "noterms@example.com"));
			Assert.Contains("CheckBox1", b.Page);
			// Button3 is the English page's back button.
			b.Post("ESubmit.aspx", "Button3", "Back");
			Assert.Contains("TextBox14", b.Page);
			Assert.DoesNotContain("CheckBox1", b.Page);
			b.Post("ESubmit.aspx", With(esubmitPanel1, "TextBox14", code, "TextBox17", "noterms@example.com"));
			b.Post("ESubmit.aspx", esubmitPanel2);
			Assert.StartsWith("<script>alert('You also did not accept", b.Page);
			Assert.Empty(Site.Sql("select * from tbEuser_info where EUser_Email=@p0", "noterms@example.com").Rows);
		}

		/// <summary>
		/// Each call uses a fresh Browser and so a new session; the fixture writes Site.Password
		/// into Web.config as the accepted password.
		/// </summary>
		static Browser LogIn(string password)
		{
			var b = new Browser();
			b.Get("manager.aspx");
			b.Post("manager.aspx", "TextBox1", "evrivik", "TextBox2", password, "Button1", "登录");
			return b;
		}

		// Row numbers and names on the grid, and the target of each link with the given text.
		static string[] Rows(Browser b) => Regex.Matches(b.Page, "<tr>\\s*<td>(\\d+)</td><td>([^<]*)</td>").Cast<Match>().Select(m => m.Groups[1] + " " + m.Groups[2]).ToArray();
		/// <summary>
		/// Returns, in page order, the postback target of each link whose text starts with the
		/// given text; posting that target as __EVENTTARGET clicks the link.
		/// </summary>
		static string[] Links(Browser b, string text) => Regex.Matches(b.Page, "__doPostBack\\(&#39;([^&]+)&#39;,&#39;&#39;\\)\">" + text).Cast<Match>().Select(m => m.Groups[1].Value).ToArray();

		/// <summary>
		/// Inserts rows n1 to nCount whose User_date rises by one second each, so the grid lists
		/// the newest, nCount, first. Tests can find a row by its date even after its name has been
		/// edited.
		/// </summary>
		static void Seed(int count)
		{
			Site.Sql("delete from tbuser_info");
			for (int i = 1; i <= count; i++)
				Site.Sql("insert into tbuser_info(User_RName,User_City,User_Add,User_Mphone,User_phone,User_date) values(@p0,@p1,@p2,@p3,@p4,@p5)",
					"n" + i, "c" + i, "a" + i, "m" + i, "p" + i, "2026-01-01 10:00:" + i.ToString("00"));
		}

		[Fact]
		public void ManagerLogsInAndPages()
		{
			Seed(12);
			var b = LogIn("wrong");
			Assert.StartsWith("<script>alert('对不起您的用户名或密码错误，请重新登陆')", b.Page);
			Assert.Empty(Rows(b));
			b = LogIn(Site.Password);
			Assert.Contains("共12项 1/2页", b.Page);
			// Twelve rows at ten per page give two pages: i runs from 1 to 10, so page 1 shows n12
			// down to n3 ("1 n12" to "10 n3") and page 2 shows n2 and n1.
			Assert.Equal(Enumerable.Range(1, 10).Select(i => i + " n" + (13 - i)), Rows(b));
			// The previous-page link is absent on the first page, and the next-page link is absent
			// on the last.
			Assert.DoesNotContain("GONEupButton", b.Page);
			b.Post("manager.aspx", "__EVENTTARGET", "GONEnextButton");
			Assert.Contains("共12项 2/2页", b.Page);
			Assert.Equal(new[] { "11 n2", "12 n1" }, Rows(b));
			Assert.DoesNotContain("GONEnextButton", b.Page);
			b.Post("manager.aspx", "__EVENTTARGET", "GONEupButton");
			Assert.Contains("共12项 1/2页", b.Page);
			Assert.Equal("1 n12", Rows(b)[0]);
		}

		[Fact]
		public void ManagerEditsARow()
		{
			Seed(3);
			var b = LogIn(Site.Password);
			// With three rows listed newest first, index 1 is the edit link of n2, whose date ends
			// in :02.
			b.Post("manager.aspx", "__EVENTTARGET", Links(b, "编辑")[1]);
			string[] boxes = Regex.Matches(b.Page, "<input type=\"text\" value=\"[^\"]*\" name=\"([^\"]+)\"").Cast<Match>().Select(m => m.Groups[1].Value).ToArray();
			// In edit mode the row shows five text boxes in the order name, city, address, mobile
			// and phone.
			Assert.Equal(5, boxes.Length);
			b.Post("manager.aspx", boxes[0], "李四", boxes[1], "北京-北京", boxes[2], "长安街1号", boxes[3], "13900000000", boxes[4], "010-87654321", "__EVENTTARGET", Links(b, "更新")[0]);
			Assert.Equal("2 李四", Rows(b)[1]);
			Assert.Equal(new object[] { "李四", "北京-北京", "长安街1号", "13900000000", "010-87654321" },
				Site.Sql("select User_RName,User_City,User_Add,User_Mphone,User_phone from tbuser_info where User_date=@p0", "2026-01-01 10:00:02").Rows[0].ItemArray);
			b.Post("manager.aspx", "__EVENTTARGET", Links(b, "编辑")[0]);
			// Editing and then cancelling the first row leaves n3 unchanged, both on the grid and
			// in the table.
			b.Post("manager.aspx", "__EVENTTARGET", Links(b, "取消")[0]);
			Assert.Equal("1 n3", Rows(b)[0]);
			Assert.Equal("n3", Site.Sql("select User_RName from tbuser_info where User_date=@p0", "2026-01-01 10:00:03").Rows[0][0]);
		}

		[Fact]
		public void ManagerWithoutApplicationsSaysNoRecords()
		{
			// With zero rows, the page shows the no-records message instead of grid rows.
			Seed(0);
			Assert.Contains("对不起，没有记录！！！", LogIn(Site.Password).Page);
		}
	}
}
