/*
 * Stores feedback and Chinese and English service applications as single rows. Each public method
 * passes a fixed table name, a comma-separated column list and its values in the same order to one
 * private helper, which builds a parameterized insert and runs it on a connection made from the
 * strConn application setting.
 */
namespace Operation
{
	using System;
	using System.Data.SqlClient;
	using System.Configuration;

	/// <summary>
	/// 意见反馈与服务申请的数据操作
	/// </summary>
	public class op
	{
		/// <summary>
		/// 执行带参数的insert，值依次为@p0,@p1...
		/// </summary>
		private void insert(string table, string columns, params string[] values)
		{
			// The connection string is read again on every call.
			String strConn=System.Configuration.ConfigurationSettings.AppSettings["strConn"];
			using(SqlConnection myConn = new SqlConnection(strConn))
			{
				SqlCommand myCmd = new SqlCommand();
				string names = "";
				// Each value gets a placeholder named by its position, so three values give
				// "@p0,@p1,@p2" and bind in that order; the columns must be listed in the same
				// order as the values.
				for(int i=0; i<values.Length; i++)
				{
					names += (i==0 ? "" : ",")+"@p"+i;
					myCmd.Parameters.Add(new SqlParameter("@p"+i, values[i]));
				}
				myCmd.CommandText = "insert into "+table+"("+columns+") values("+names+")";
				myCmd.Connection = myConn;
				// The connection opens only once the command is fully built, and the using block
				// closes it whether the insert succeeds or throws.
				myConn.Open();
				myCmd.ExecuteNonQuery();
			}
		}

		/// <summary>
		/// 意见反馈
		/// </summary>
		public void feed(string email, string content)
		{
			insert("tbfeed", "Feed_Email,Feed_Content", email, content);
		}

		/// <summary>
		/// 中文服务申请
		/// </summary>
		public void submit(string username, string sex, string birth, string City, string address, string email, string mphone, string phone, string floor, string berth, string sitting, string flight, string airport, string ruzhu, string doing)
		{
			// Fifteen columns match the fifteen arguments by position, so reordering either list
			// stores values in the wrong columns.
			insert("tbuser_info", "User_RName,User_Sex,User_Birth,User_City,User_Add,User_Email,User_Mphone,User_phone,User_Floor,User_Berth,User_Sitting,User_Flight,User_Airport,User_Ruzhu,User_Doing",
				username, sex, birth, City, address, email, mphone, phone, floor, berth, sitting, flight, airport, ruzhu, doing);
		}

		/// <summary>
		/// 英文服务申请
		/// </summary>
		public void submit(string name, string sex, string year, string zip, string telephone, string email, string email2, string international, string countryAndRegion, string residence, string province, string town, string hkdate, string docType, string Male, string studyStatus, string application, string industry, string company, string companyAddress, string companyTel, string studyDate, string study)
		{
			// Twenty-three columns match the twenty-three arguments by position.
			insert("tbEuser_info", "EUser_Name,EUser_Sex,EUser_Birth,EUser_Zip,EUser_Telephone,EUser_Email,EUser_Email2,EUser_International,EUser_Country,EUser_Residence,EUser_Province,EUser_Town,EUser_HKDate,EUser_DocType,EUser_Male,EUser_StudyStatus,EUser_Application,EUser_Industry,EUser_Company,EUser_CompanyAddress,EUser_CompanyTel,EUser_StudyDate,EUser_Study",
				name, sex, year, zip, telephone, email, email2, international, countryAndRegion, residence, province, town, hkdate, docType, Male, studyStatus, application, industry, company, companyAddress, companyTel, studyDate, study);
		}
	}
}
