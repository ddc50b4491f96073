/*
 * Master page that supplies the shared layout and controls for its content pages, with a logout
 * handler that ends the user's session and sends them to the login page.
 */
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

public class CAMSubSiteMaster : MasterPage
{
    protected HtmlHead Head1;
    protected ContentPlaceHolder head;
    protected HtmlForm form1;
    protected HtmlGenericControl MainDivIdValue;
    protected Label lblcolname;
    protected ImageButton ImageButton3;
    protected ImageButton ImageButton4;
    protected ImageButton ImageButton2;
    protected Image img_stfphoto;
    protected ImageButton ImageButton1;
    protected ImageButton LinkButton1;
    protected Image imgstdphoto;
    protected Label lbslstaffname;
    protected Label lbldesignation;
    protected Label lbldept;
    protected HtmlGenericControl MasterList;
    protected HtmlGenericControl tabs1;
    protected HtmlGenericControl OperationList;
    protected HtmlGenericControl tabs2;
    protected HtmlGenericControl ReportList;
    protected HtmlGenericControl tabs3;
    protected HtmlGenericControl ChartList;
    protected HtmlGenericControl tabs4;
    protected HtmlGenericControl RepCardOp;
    protected HtmlGenericControl tabs5;
    protected HtmlGenericControl RepCardRep;
    protected HtmlGenericControl tabs6;
    protected ContentPlaceHolder MainContent;

    /// <summary>
    /// Click handler signature for an image button; which button raises it is not set in this
    /// class.
    /// </summary>
    protected void lb2_Click(object sender, ImageClickEventArgs e)
    {
        // Abandon must come before Redirect, because Response.Redirect with one argument ends the
        // response and nothing after it runs.
        Session.Abandon();
        Response.Redirect("~/Default_LoginPage.aspx");
    }
}
