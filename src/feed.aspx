<%@ Page language="c#" AutoEventWireup="false" Inherits="EvriVik.feed" %>
<!DOCTYPE html>
<html lang="zh-CN">
<head>
	<meta charset="utf-8">
	<title>意见反馈</title>
</head>
<body>
	<form id="Form1" method="post" runat="server">
		<h3>意见反馈</h3>
		<p>电子邮件：<asp:TextBox id="TextBox1" runat="server" />
		<asp:RequiredFieldValidator id="RequiredFieldValidator1" runat="server" ControlToValidate="TextBox1" ErrorMessage="请填写电子邮件" Display="Dynamic" />
		<asp:RegularExpressionValidator id="RegularExpressionValidator7" runat="server" ControlToValidate="TextBox1" ValidationExpression="\w+([-+.']\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*" ErrorMessage="电子邮件格式不正确" Display="Dynamic" /></p>
		<p>您的建议：<br>
		<asp:TextBox id="TextBox2" runat="server" TextMode="MultiLine" Rows="8" Columns="60" />
		<asp:RequiredFieldValidator id="valrEmail" runat="server" ControlToValidate="TextBox2" ErrorMessage="请填写您的建议" Display="Dynamic" />
		<asp:CustomValidator id="CustomValidator1" runat="server" ControlToValidate="TextBox2" ErrorMessage="建议不能超过1000字" Display="Dynamic" /></p>
		<asp:Button id="Button1" runat="server" Text="提交" />
	</form>
</body>
</html>
