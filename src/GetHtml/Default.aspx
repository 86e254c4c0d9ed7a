<%@ Page Language="C#" Inherits="GetHtml._Default" %>
<html>
<body>
    <form id="form1" runat="server">
        <asp:TextBox ID="txtUrl" runat="server" />
        <asp:Button ID="btn" runat="server" Text="Get" OnClick="btn_Click" />
        <asp:TextBox ID="txtResult" runat="server" TextMode="MultiLine" />
    </form>
</body>
</html>
