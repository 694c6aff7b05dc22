<%@ Page language="c#" AutoEventWireup="false" Inherits="EvriVik.EFeed" %>
<!DOCTYPE html>
<html lang="en">
<head>
	<meta charset="utf-8">
	<title>Feedback</title>
</head>
<body>
	<form id="Form1" method="post" runat="server">
		<h3>Feedback</h3>
		<p>E-mail: <asp:TextBox id="TextBox1" runat="server" />
		<asp:RequiredFieldValidator id="RequiredFieldValidator1" runat="server" ControlToValidate="TextBox1" ErrorMessage="Please enter your e-mail" Display="Dynamic" /></p>
		<p>Your suggestion:<br>
		<asp:TextBox id="TextBox2" runat="server" TextMode="MultiLine" Rows="8" Columns="60" />
		<asp:RequiredFieldValidator id="valrEmail" runat="server" ControlToValidate="TextBox2" ErrorMessage="Please enter your suggestion" Display="Dynamic" />
		<asp:CustomValidator id="CustomValidator1" runat="server" ControlToValidate="TextBox2" ErrorMessage="At most 1000 characters" Display="Dynamic" /></p>
		<asp:Button id="Button1" runat="server" Text="Submit" />
	</form>
</body>
</html>
