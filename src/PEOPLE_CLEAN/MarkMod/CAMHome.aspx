<%@ Page Title="CAM Home" Language="C#" MasterPageFile="~/MarkMod/CAMSubSiteMaster.master" %>

<asp:Content ID="Content1" ContentPlaceHolderID="head" runat="server">
    <meta name="description" content="Mark module home" />
</asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="MainContent" runat="server">
    <h2>CAM Home</h2>
</asp:Content>
