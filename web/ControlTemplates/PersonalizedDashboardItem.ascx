<%@ Control Language="C#" %>
<h2><asp:Label ID="Title" runat="server" /> <asp:Image ID="closeImage" runat="server" AlternateText="Close" /></h2>
<asp:GridView ID="Grid" runat="server" AutoGenerateColumns="false">
	<Columns>
		<asp:HyperLinkField HeaderText="Title" DataTextField="Title" DataNavigateUrlFields="Url" />
		<asp:BoundField HeaderText="Type" DataField="Type" />
		<asp:BoundField HeaderText="Last modified" DataField="LastModified" />
	</Columns>
</asp:GridView>
Rows: <asp:DropDownList ID="RowPerPageDropDownList" runat="server" AutoPostBack="true" />
