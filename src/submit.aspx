<%@ Page language="c#" AutoEventWireup="false" Inherits="EvriVik.Submit" %>
<!DOCTYPE html>
<html lang="zh-CN">
<head>
	<meta charset="utf-8">
	<title>服务申请</title>
</head>
<body>
	<form id="Form1" method="post" runat="server">
		<h3>服务申请</h3>
		<asp:Panel id="Panel1" runat="server">
			<p><asp:Label id="lblUserName" runat="server" Text="姓名：" /><asp:TextBox id="txtUserName" runat="server" />
			<asp:RequiredFieldValidator id="RequiredFieldValidator1" runat="server" ControlToValidate="txtUserName" ErrorMessage="请填写姓名" Display="Dynamic" />
			<asp:RegularExpressionValidator id="RegularExpressionValidator7" runat="server" ControlToValidate="txtUserName" ValidationExpression="[\u4e00-\u9fa5a-zA-Z ]{2,20}" ErrorMessage="姓名为2到20个汉字或字母" Display="Dynamic" /></p>
			<p><asp:Label id="lblSex" runat="server" Text="性别：" /><asp:RadioButtonList id="RadioButtonList7" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow"><asp:ListItem Selected="True">男</asp:ListItem><asp:ListItem>女</asp:ListItem></asp:RadioButtonList></p>
			<p><asp:Label id="lblEmail" runat="server" Text="电子邮件：" /><asp:TextBox id="txtEmail" runat="server" />
			<asp:RequiredFieldValidator id="valrEmail" runat="server" ControlToValidate="txtEmail" ErrorMessage="请填写电子邮件" Display="Dynamic" />
			<asp:RegularExpressionValidator id="valeEmail" runat="server" ControlToValidate="txtEmail" ValidationExpression="\w+([-+.']\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*" ErrorMessage="电子邮件格式不正确" Display="Dynamic" /></p>
			<p><asp:Label id="lblBirthday" runat="server" Text="出生日期：" />
			<asp:DropDownList id="ddlYear" runat="server"><asp:ListItem></asp:ListItem><asp:ListItem>1950</asp:ListItem><asp:ListItem>1951</asp:ListItem><asp:ListItem>1952</asp:ListItem><asp:ListItem>1953</asp:ListItem><asp:ListItem>1954</asp:ListItem><asp:ListItem>1955</asp:ListItem><asp:ListItem>1956</asp:ListItem><asp:ListItem>1957</asp:ListItem><asp:ListItem>1958</asp:ListItem><asp:ListItem>1959</asp:ListItem><asp:ListItem>1960</asp:ListItem><asp:ListItem>1961</asp:ListItem><asp:ListItem>1962</asp:ListItem><asp:ListItem>1963</asp:ListItem><asp:ListItem>1964</asp:ListItem><asp:ListItem>1965</asp:ListItem><asp:ListItem>1966</asp:ListItem><asp:ListItem>1967</asp:ListItem><asp:ListItem>1968</asp:ListItem><asp:ListItem>1969</asp:ListItem><asp:ListItem>1970</asp:ListItem><asp:ListItem>1971</asp:ListItem><asp:ListItem>1972</asp:ListItem><asp:ListItem>1973</asp:ListItem><asp:ListItem>1974</asp:ListItem><asp:ListItem>1975</asp:ListItem><asp:ListItem>1976</asp:ListItem><asp:ListItem>1977</asp:ListItem><asp:ListItem>1978</asp:ListItem><asp:ListItem>1979</asp:ListItem><asp:ListItem>1980</asp:ListItem><asp:ListItem>1981</asp:ListItem><asp:ListItem>1982</asp:ListItem><asp:ListItem>1983</asp:ListItem><asp:ListItem>1984</asp:ListItem><asp:ListItem>1985</asp:ListItem><asp:ListItem>1986</asp:ListItem><asp:ListItem>1987</asp:ListItem><asp:ListItem>1988</asp:ListItem><asp:ListItem>1989</asp:ListItem><asp:ListItem>1990</asp:ListItem><asp:ListItem>1991</asp:ListItem><asp:ListItem>1992</asp:ListItem><asp:ListItem>1993</asp:ListItem><asp:ListItem>1994</asp:ListItem><asp:ListItem>1995</asp:ListItem><asp:ListItem>1996</asp:ListItem><asp:ListItem>1997</asp:ListItem><asp:ListItem>1998</asp:ListItem><asp:ListItem>1999</asp:ListItem><asp:ListItem>2000</asp:ListItem><asp:ListItem>2001</asp:ListItem><asp:ListItem>2002</asp:ListItem><asp:ListItem>2003</asp:ListItem><asp:ListItem>2004</asp:ListItem><asp:ListItem>2005</asp:ListItem></asp:DropDownList><asp:Label id="lblYear" runat="server" Text="年" />
			<asp:DropDownList id="ddlMonth" runat="server"><asp:ListItem></asp:ListItem><asp:ListItem>1</asp:ListItem><asp:ListItem>2</asp:ListItem><asp:ListItem>3</asp:ListItem><asp:ListItem>4</asp:ListItem><asp:ListItem>5</asp:ListItem><asp:ListItem>6</asp:ListItem><asp:ListItem>7</asp:ListItem><asp:ListItem>8</asp:ListItem><asp:ListItem>9</asp:ListItem><asp:ListItem>10</asp:ListItem><asp:ListItem>11</asp:ListItem><asp:ListItem>12</asp:ListItem></asp:DropDownList><asp:Label id="lblMonth" runat="server" Text="月" />
			<asp:DropDownList id="ddlDay" runat="server"><asp:ListItem></asp:ListItem><asp:ListItem>1</asp:ListItem><asp:ListItem>2</asp:ListItem><asp:ListItem>3</asp:ListItem><asp:ListItem>4</asp:ListItem><asp:ListItem>5</asp:ListItem><asp:ListItem>6</asp:ListItem><asp:ListItem>7</asp:ListItem><asp:ListItem>8</asp:ListItem><asp:ListItem>9</asp:ListItem><asp:ListItem>10</asp:ListItem><asp:ListItem>11</asp:ListItem><asp:ListItem>12</asp:ListItem><asp:ListItem>13</asp:ListItem><asp:ListItem>14</asp:ListItem><asp:ListItem>15</asp:ListItem><asp:ListItem>16</asp:ListItem><asp:ListItem>17</asp:ListItem><asp:ListItem>18</asp:ListItem><asp:ListItem>19</asp:ListItem><asp:ListItem>20</asp:ListItem><asp:ListItem>21</asp:ListItem><asp:ListItem>22</asp:ListItem><asp:ListItem>23</asp:ListItem><asp:ListItem>24</asp:ListItem><asp:ListItem>25</asp:ListItem><asp:ListItem>26</asp:ListItem><asp:ListItem>27</asp:ListItem><asp:ListItem>28</asp:ListItem><asp:ListItem>29</asp:ListItem><asp:ListItem>30</asp:ListItem><asp:ListItem>31</asp:ListItem></asp:DropDownList><asp:Label id="lblDays" runat="server" Text="日" />
			<asp:RequiredFieldValidator id="RequiredFieldValidator2" runat="server" ControlToValidate="ddlYear" ErrorMessage="请选择年" Display="Dynamic" />
			<asp:RequiredFieldValidator id="RequiredFieldValidator3" runat="server" ControlToValidate="ddlMonth" ErrorMessage="请选择月" Display="Dynamic" />
			<asp:RequiredFieldValidator id="RequiredFieldValidator4" runat="server" ControlToValidate="ddlDay" ErrorMessage="请选择日" Display="Dynamic" /></p>
			<p><asp:Label id="Label14" runat="server" Text="所在城市：" />
			<select name="province"><option>请选择省份名</option><option>北京</option><option>上海</option><option>广东</option><option>浙江</option></select>
			<select name="city"><option>请选择城市名</option><option>北京</option><option>上海</option><option>广州</option><option>深圳</option><option>杭州</option></select></p>
			<p><asp:Label id="lblAddress" runat="server" Text="详细地址：" /><input type="text" name="newlocation" size="40"></p>
			<p><asp:Label id="lblMPhone" runat="server" Text="手机：" /><asp:TextBox id="txtMPhone" runat="server" />
			<asp:RequiredFieldValidator id="RequiredFieldValidator7" runat="server" ControlToValidate="txtMPhone" ErrorMessage="请填写手机号码" Display="Dynamic" />
			<asp:RegularExpressionValidator id="RegularExpressionValidator3" runat="server" ControlToValidate="txtMPhone" ValidationExpression="1\d{10}" ErrorMessage="手机号码为11位数字" Display="Dynamic" /></p>
			<p><asp:Label id="Label4" runat="server" Text="固定电话：" /><asp:TextBox id="TextBox1" runat="server" />
			<asp:RegularExpressionValidator id="RegularExpressionValidator2" runat="server" ControlToValidate="TextBox1" ValidationExpression="(\d{3,4}-)?\d{7,8}" ErrorMessage="电话格式如010-12345678" Display="Dynamic" /></p>
			<p><asp:Label id="Label16" runat="server" Text="座位偏好：" /><asp:RadioButtonList id="RadioButtonList8" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow"><asp:ListItem>靠窗</asp:ListItem><asp:ListItem>靠过道</asp:ListItem></asp:RadioButtonList>
			<asp:RequiredFieldValidator id="RequiredFieldValidator5" runat="server" ControlToValidate="RadioButtonList8" ErrorMessage="请选择座位偏好" Display="Dynamic" /></p>
			<p><asp:Label id="Label21" runat="server" Text="验证码：" /><asp:TextBox id="TextBox4" runat="server" Columns="4" /> <img src="draws.aspx" alt="验证码"></p>
			<asp:Button id="Button3" runat="server" Text="下一步" />
		</asp:Panel>
		<asp:Panel id="Panel2" runat="server" Visible="False">
			<p><asp:Label id="Label1" runat="server" Text="楼层偏好：" /><asp:RadioButtonList id="RadioButtonList9" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow"><asp:ListItem>高楼层</asp:ListItem><asp:ListItem>低楼层</asp:ListItem></asp:RadioButtonList></p>
			<p><asp:Label id="Label15" runat="server" Text="卧铺偏好：" /><asp:RadioButtonList id="RadioButtonList10" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow"><asp:ListItem>上铺</asp:ListItem><asp:ListItem>中铺</asp:ListItem><asp:ListItem>下铺</asp:ListItem></asp:RadioButtonList></p>
			<p><asp:Label id="Label17" runat="server" Text="航班时间：" /><asp:RadioButtonList id="RadioButtonList12" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow"><asp:ListItem>上午</asp:ListItem><asp:ListItem>下午</asp:ListItem><asp:ListItem>晚上</asp:ListItem></asp:RadioButtonList></p>
			<p><asp:Label id="Label19" runat="server" Text="机场接送：" /><asp:RadioButtonList id="RadioButtonList11" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow"><asp:ListItem>需要</asp:ListItem><asp:ListItem>不需要</asp:ListItem></asp:RadioButtonList></p>
			<p><asp:Label id="Label2" runat="server" Text="入住酒店：" /><asp:RadioButtonList id="RadioButtonList13" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow"><asp:ListItem>三星级</asp:ListItem><asp:ListItem>四星级</asp:ListItem><asp:ListItem>五星级</asp:ListItem></asp:RadioButtonList></p>
			<p><asp:Label id="Label3" runat="server" Text="出行目的：" /><asp:RadioButtonList id="RadioButtonList14" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow"><asp:ListItem>商务</asp:ListItem><asp:ListItem>旅游</asp:ListItem><asp:ListItem>探亲</asp:ListItem></asp:RadioButtonList></p>
			<p><asp:CheckBox id="CheckBox2" runat="server" Text="我已阅读并接受服务条款" /></p>
			<asp:Button id="Button4" runat="server" Text="上一步" CausesValidation="False" />
			<asp:Button id="Button1" runat="server" Text="提交" />
		</asp:Panel>
	</form>
</body>
</html>
