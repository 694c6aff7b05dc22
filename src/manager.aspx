<%@ Page language="c#" AutoEventWireup="false" Inherits="EvriVik.manager" %>
<!DOCTYPE html>
<html lang="zh-CN">
<head>
	<meta charset="utf-8">
	<title>申请管理</title>
</head>
<body>
	<form id="Form1" method="post" runat="server">
		<p><asp:Label id="Label1" runat="server" Text="用户名：" /><asp:TextBox id="TextBox1" runat="server" />
		<asp:Label id="Label2" runat="server" Text="密码：" /><asp:TextBox id="TextBox2" runat="server" TextMode="Password" />
		<asp:Button id="Button1" runat="server" Text="登录" /></p>
		<asp:DataGrid id="GameOneDayDataGrid" runat="server" AutoGenerateColumns="False" DataKeyField="UserID" CellPadding="3" BorderWidth="1">
			<HeaderStyle Font-Bold="True" />
			<Columns>
				<asp:TemplateColumn HeaderText="序号"><ItemTemplate><%# GetgoCount() %></ItemTemplate></asp:TemplateColumn>
				<asp:BoundColumn DataField="User_RName" HeaderText="姓名" />
				<asp:BoundColumn DataField="User_Sex" HeaderText="性别" ReadOnly="True" />
				<asp:BoundColumn DataField="User_Birth" HeaderText="出生日期" ReadOnly="True" />
				<asp:BoundColumn DataField="User_City" HeaderText="城市" />
				<asp:BoundColumn DataField="User_Add" HeaderText="地址" />
				<asp:BoundColumn DataField="User_Email" HeaderText="电子邮件" ReadOnly="True" />
				<asp:BoundColumn DataField="User_Mphone" HeaderText="手机" />
				<asp:BoundColumn DataField="User_phone" HeaderText="固定电话" />
				<asp:BoundColumn DataField="User_Floor" HeaderText="楼层" ReadOnly="True" />
				<asp:BoundColumn DataField="User_Berth" HeaderText="卧铺" ReadOnly="True" />
				<asp:BoundColumn DataField="User_Sitting" HeaderText="座位" ReadOnly="True" />
				<asp:BoundColumn DataField="User_Flight" HeaderText="航班" ReadOnly="True" />
				<asp:BoundColumn DataField="User_Airport" HeaderText="接送" ReadOnly="True" />
				<asp:BoundColumn DataField="User_Ruzhu" HeaderText="入住" ReadOnly="True" />
				<asp:BoundColumn DataField="User_Doing" HeaderText="目的" ReadOnly="True" />
				<asp:BoundColumn DataField="User_date" HeaderText="申请时间" ReadOnly="True" />
				<asp:EditCommandColumn EditText="编辑" UpdateText="更新" CancelText="取消" />
			</Columns>
		</asp:DataGrid>
		<p><asp:LinkButton id="GONEupButton" runat="server" CommandName="goup" Text="上一页" />
		<asp:LinkButton id="GONEnextButton" runat="server" CommandName="gonext" Text="下一页" />
		<asp:Label id="GONEshowLabel" runat="server" />
		<asp:Label id="GONEnullLabel" runat="server" /></p>
	</form>
</body>
</html>
