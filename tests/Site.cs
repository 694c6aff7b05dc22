using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using System.Threading;

namespace EvriVik.Tests
{
	/// <summary>
	/// The site as start.sh starts it, on a fresh database, from a copy of src/ with one probe page (vnum.aspx) that prints Session["VNum"]
	/// and the administrator's password in Web.config changed to Password.
	/// </summary>
	public class Site : IDisposable
	{
		public const string Url = "http://127.0.0.1:8090/";
		public const string Password = "changed-password";
		static readonly string root = FindRoot(AppDomain.CurrentDomain.BaseDirectory);
		static readonly string strConn = Regex.Match(File.ReadAllText(root + "/src/Web.config"), "value=\"(Data Source=[^\"]*)\"").Groups[1].Value;
		readonly string dir = Path.Combine(Path.GetTempPath(), "evrivik-" + Guid.NewGuid().ToString("N"));
		readonly Process start;

		public Site()
		{
			Directory.CreateDirectory(dir);
			Process.Start("cp", "-r \"" + root + "/src\" \"" + dir + "/site\"").WaitForExit();
			File.WriteAllText(dir + "/site/Web.config", Regex.Replace(File.ReadAllText(dir + "/site/Web.config"), "(key=\"managerpass\" value=)\"[^\"]*\"", "$1\"" + Password + "\""));
			File.WriteAllText(dir + "/site/vnum.aspx", "<%@ Page language=\"c#\" %><%= Session[\"VNum\"] %>");
			var info = new ProcessStartInfo("bash", "\"" + root + "/start.sh\"") { UseShellExecute = false };
			info.EnvironmentVariables["PORT"] = "8090";
			info.EnvironmentVariables["SITE"] = dir + "/site";
			info.EnvironmentVariables["RUN"] = dir + "/run";
			start = Process.Start(info);
			for (var until = DateTime.Now.AddMinutes(3); ; Thread.Sleep(1000))
			{
				try
				{
					new Browser().Get("feed.aspx");
					return;
				}
				catch (Exception) when (DateTime.Now < until && !start.HasExited)
				{
				}
			}
		}

		public void Dispose()
		{
			Process.Start("kill", start.Id.ToString()).WaitForExit();
			start.WaitForExit(10000);
			Directory.Delete(dir, true);
		}

		static string FindRoot(string dir) => File.Exists(dir + "/start.sh") ? dir : FindRoot(Path.GetDirectoryName(dir.TrimEnd('/')));

		/// <summary>Runs SQL on the site's database, with @p0, @p1... as its values.</summary>
		public static DataTable Sql(string sql, params object[] values)
		{
			using (var conn = new SqlConnection(strConn))
			{
				var cmd = new SqlCommand(sql, conn);
				for (int i = 0; i < values.Length; i++)
					cmd.Parameters.Add(new SqlParameter("@p" + i, values[i]));
				var table = new DataTable();
				new SqlDataAdapter(cmd).Fill(table);
				return table;
			}
		}
	}

	/// <summary>A browser without scripts: GET, then POST the page's hidden fields back with the given name/value pairs.</summary>
	public class Browser
	{
		public readonly HttpClient Http = new HttpClient(new HttpClientHandler { CookieContainer = new CookieContainer() });
		public string Page;

		public string Get(string path)
		{
			return Page = Http.GetStringAsync(Site.Url + path).Result;
		}

		public string Post(string path, params string[] fields)
		{
			var form = new Dictionary<string, string>();
			foreach (Match m in Regex.Matches(Page, "<input type=\"hidden\" name=\"(__\\w+)\" id=\"\\w+\" value=\"([^\"]*)\""))
				form[m.Groups[1].Value] = m.Groups[2].Value;
			for (int i = 0; i < fields.Length; i += 2)
				form[fields[i]] = fields[i + 1];
			return Page = Http.PostAsync(Site.Url + path, new FormUrlEncodedContent(form)).Result.Content.ReadAsStringAsync().Result;
		}

		/// <summary>Loads the captcha image, as the page does, and reads its digits from the session.</summary>
		public string Captcha()
		{
			Http.GetByteArrayAsync(Site.Url + "draws.aspx").Wait();
			return Http.GetStringAsync(Site.Url + "vnum.aspx").Result;
		}
	}
}
