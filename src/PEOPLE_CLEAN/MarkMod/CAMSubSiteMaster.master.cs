/*
 * Builds the full control tree of a master page in code. The result is an XHTML frame whose head
 * holds meta tags, stylesheet links and a "head" content placeholder, and whose form holds a
 * header, a side panel with navigation image buttons, staff photos and info labels, six hidden
 * menu entries, and a "MainContent" placeholder. FrameworkInitialize drives the build: it points
 * the control at a string resource that is read once into static state, then BuildControlTree
 * calls the Build methods top-down. Each Build method creates a control, stores it in a member and
 * appends its children in render order. Large static markup between the controls is cut from that
 * resource by offset and length, so the pointer must be set before any such literal is created.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace ASP
{
    public class markmod_camsubsitemaster_master : CAMSubSiteMaster
    {
        /// <summary>
        /// Hold the templates that content pages supply; the placeholder builders overwrite them
        /// from ContentTemplates whenever that dictionary exists.
        /// </summary>
        private ITemplate templateHead;
        private ITemplate templateMainContent;
        /// <summary>
        /// Static, so the string resource is read once and then shared by every instance of the
        /// page class; the flag only records that the read has happened.
        /// </summary>
        private static bool initialized;
        private static object stringResource;

        /// <summary>
        /// Sets the virtual path that "~/" URLs and the resource lookup rely on, loads the shared
        /// resource on first use, and registers the two placeholder names that content pages may
        /// target.
        /// </summary>
        public markmod_camsubsitemaster_master()
        {
            AppRelativeVirtualPath = "~/MarkMod/CAMSubSiteMaster.master";
            if (!initialized)
            {
                stringResource = ReadStringResource();
                initialized = true;
            }
            ContentPlaceHolders.Add("head");
            ContentPlaceHolders.Add("maincontent");
        }

        /// <summary>
        /// Single instance lets the controls inside the template be reached directly, and
        /// MasterPage is the container type that data-binding expressions in the template see.
        /// </summary>
        [TemplateInstance(TemplateInstance.Single)]
        [TemplateContainer(typeof(MasterPage))]
        public virtual ITemplate Template_head
        {
            get { return templateHead; }
            set { templateHead = value; }
        }

        [TemplateInstance(TemplateInstance.Single)]
        [TemplateContainer(typeof(MasterPage))]
        public virtual ITemplate Template_MainContent
        {
            get { return templateMainContent; }
            set { templateMainContent = value; }
        }

        /// <summary>
        /// The three meta factories return fresh controls on each call, because a control instance
        /// can have only one parent in the tree.
        /// </summary>
        private static HtmlMeta CreateCharsetMeta()
        {
            HtmlMeta meta = new HtmlMeta();
            meta.Attributes["charset"] = "UTF-8";
            return meta;
        }

        private static HtmlMeta CreateCompatibilityMeta()
        {
            HtmlMeta meta = new HtmlMeta();
            meta.Attributes["http-equiv"] = "X-UA-Compatible";
            meta.Content = "IE=edge,chrome=1";
            return meta;
        }

        private static HtmlMeta CreateViewportMeta()
        {
            HtmlMeta meta = new HtmlMeta();
            meta.Name = "viewport";
            meta.Content = "width=device-width, initial-scale=1.0";
            return meta;
        }

        /// <summary>
        /// Gives rel and type in every case; the flag only decides whether href is added before or
        /// after them, so the attribute insertion order differs. For example, the menu stylesheets
        /// pass false and the Styles ones pass true.
        /// </summary>
        private static HtmlLink CreateStyleSheetLink(string href, bool hrefFirst)
        {
            HtmlLink link = new HtmlLink();
            if (hrefFirst)
            {
                link.Href = href;
            }
            link.Attributes["rel"] = "stylesheet";
            link.Attributes["type"] = "text/css";
            if (!hrefFirst)
            {
                link.Href = href;
            }
            return link;
        }

        /// <summary>
        /// Fills the "head" placeholder from the content page's template, or with plain whitespace
        /// when no template exists.
        /// </summary>
        private ContentPlaceHolder BuildHeadPlaceHolder()
        {
            ContentPlaceHolder placeHolder = new ContentPlaceHolder();
            // Storing the control in the head member lets the rest of the class reach the
            // placeholder without a FindControl lookup.
            head = placeHolder;
            placeHolder.ID = "head";
            // When ContentTemplates is null, any template given through the Template_head setter
            // is kept; when it exists but has no "head" entry, the lookup yields null and the
            // whitespace branch runs.
            if (ContentTemplates != null)
            {
                templateHead = (ITemplate)ContentTemplates["head"];
            }
            if (templateHead != null)
            {
                InstantiateInContentPlaceHolder(placeHolder, templateHead);
            }
            else
            {
                ((IParserAccessor)placeHolder).AddParsedSubObject(new LiteralControl("\r\n    "));
            }
            return placeHolder;
        }

        /// <summary>
        /// The children are added in the order they render, and the "head" placeholder is added
        /// last so that content-page head markup follows the master's own stylesheets and can
        /// override them.
        /// </summary>
        private HtmlHead BuildPageHead()
        {
            HtmlHead pageHead = new HtmlHead("head");
            Head1 = pageHead;
            pageHead.ID = "Head1";
            IParserAccessor parser = pageHead;
            // An empty title element that a content page or code can fill through Page.Title.
            parser.AddParsedSubObject(new HtmlTitle());
            parser.AddParsedSubObject(CreateCharsetMeta());
            parser.AddParsedSubObject(CreateCompatibilityMeta());
            parser.AddParsedSubObject(CreateViewportMeta());
            parser.AddParsedSubObject(CreateStyleSheetLink("../2015Menu/css/demo.css", false));
            parser.AddParsedSubObject(CreateStyleSheetLink("../2015Menu/css/icons.css", false));
            parser.AddParsedSubObject(CreateStyleSheetLink("../2015Menu/css/component.css", false));
            parser.AddParsedSubObject(CreateStyleSheetLink("../Styles/css/Registration.css", true));
            parser.AddParsedSubObject(CreateStyleSheetLink("../Styles/css/Commoncss.css", true));
            parser.AddParsedSubObject(CreateStyleSheetLink("../Styles/common2015css.css", true));
            // Static head markup taken from the start of the shared resource, 5384 characters
            // long.
            parser.AddParsedSubObject(CreateResourceBasedLiteralControl(0, 5384, true));
            parser.AddParsedSubObject(BuildHeadPlaceHolder());
            return pageHead;
        }

        private Label BuildColNameLabel()
        {
            Label label = new Label();
            lblcolname = label;
            // The stylesheet-theme skin is applied before the explicit properties are set, so the
            // values written here take precedence over the skin's values.
            label.ApplyStyleSheetSkin(Page);
            label.ID = "lblcolname";
            label.Attributes["Style"] = "color: lightyellow; left: 147px; position: relative;\r\n                                        top: 15px;";
            label.CssClass = "ins2015lbl_l";
            return label;
        }

        private ImageButton BuildTopBackButton()
        {
            ImageButton button = new ImageButton();
            ImageButton3 = button;
            button.ApplyStyleSheetSkin(Page);
            button.ID = "ImageButton3";
            button.ImageUrl = "~/dashbd/back.png";
            // PostBackUrl makes the click a cross-page post to the home page, so no Click handler
            // is needed on this button.
            button.PostBackUrl = "~/MarkMod/CAMHome.aspx";
            button.Visible = true;
            return button;
        }

        private ImageButton BuildHomeButton()
        {
            ImageButton button = new ImageButton();
            ImageButton4 = button;
            button.ApplyStyleSheetSkin(Page);
            button.ID = "ImageButton4";
            button.ImageUrl = "~/dashbd/home.png";
            button.PostBackUrl = "~/Default_LoginPage.aspx";
            button.Visible = true;
            return button;
        }

        private ImageButton BuildTopLogoutButton()
        {
            ImageButton button = new ImageButton();
            ImageButton2 = button;
            button.ApplyStyleSheetSkin(Page);
            button.ID = "ImageButton2";
            button.CssClass = "f1lnk";
            button.ImageUrl = "~/dashbd/logout.png";
            // Both logout image buttons share the same handler, so either one triggers the same
            // logout behaviour.
            button.Click += lb2_Click;
            return button;
        }

        /// <summary>
        /// An AlternateText of a single space still emits an alt attribute; the image source is not
        /// set here, so it must be assigned elsewhere before the photo shows.
        /// </summary>
        private Image BuildSmallStaffPhoto()
        {
            Image image = new Image();
            img_stfphoto = image;
            image.ApplyStyleSheetSkin(Page);
            image.ID = "img_stfphoto";
            image.AlternateText = " ";
            image.Attributes["Style"] = "border-radius: 100px;\r\n                                                            height: 40px; width: 40px;";
            return image;
        }

        private ImageButton BuildSideLogoutButton()
        {
            ImageButton button = new ImageButton();
            ImageButton1 = button;
            button.ApplyStyleSheetSkin(Page);
            button.ID = "ImageButton1";
            button.Attributes["Style"] = "left: 200px; position: relative;\r\n                                                                top: 22px;";
            button.CssClass = "f1lnk";
            button.ImageUrl = "~/dashbd/logout.png";
            button.Click += lb2_Click;
            return button;
        }

        private ImageButton BuildSideBackButton()
        {
            ImageButton button = new ImageButton();
            LinkButton1 = button;
            button.ApplyStyleSheetSkin(Page);
            button.ID = "LinkButton1";
            button.ImageUrl = "~/dashbd/back.png";
            // The inline style offsets and rotates this back button; its target matches the top
            // back button.
            button.Attributes["Style"] = "left: 164px;\r\n                                                                transform: rotate(15deg); position: relative; top: 61px;";
            button.PostBackUrl = "~/MarkMod/CAMHome.aspx";
            button.Visible = true;
            return button;
        }

        private Image BuildLargeStaffPhoto()
        {
            Image image = new Image();
            imgstdphoto = image;
            image.ApplyStyleSheetSkin(Page);
            image.ID = "imgstdphoto";
            image.AlternateText = " ";
            image.Attributes["Style"] = "border-radius: 100px;\r\n                                                                    height: 120px; width: 120px;";
            return image;
        }

        /// <summary>
        /// Gives the three staff info labels the same skin and CSS class; the caller assigns each
        /// one to its own member.
        /// </summary>
        private Label CreateInfoLabel(string id)
        {
            Label label = new Label();
            label.ApplyStyleSheetSkin(Page);
            label.ID = id;
            label.CssClass = "ins2015lbl_indigo";
            return label;
        }

        /// <summary>
        /// Each list starts with only a whitespace literal; menu links must be added to it later
        /// for the submenu to have entries.
        /// </summary>
        private static HtmlGenericControl CreateMenuList(string id)
        {
            HtmlGenericControl list = new HtmlGenericControl("ul");
            list.ID = id;
            ((IParserAccessor)list).AddParsedSubObject(new LiteralControl("\r\n                                                                "));
            return list;
        }

        /// <summary>
        /// Items are created hidden, and an invisible control renders neither itself nor its
        /// sublist, so a menu shows only after other code sets Visible to true.
        /// </summary>
        private static HtmlGenericControl CreateMenuItem(string id, string anchorMarkup, HtmlGenericControl subList)
        {
            HtmlGenericControl item = new HtmlGenericControl("li");
            item.Attributes["class"] = "has-sub";
            item.ID = id;
            item.Visible = false;
            IParserAccessor parser = item;
            parser.AddParsedSubObject(new LiteralControl(anchorMarkup));
            parser.AddParsedSubObject(subList);
            parser.AddParsedSubObject(new LiteralControl("\r\n                                                            "));
            return item;
        }

        /// <summary>
        /// Interleaves the built controls with resource literals. The offsets continue end to end,
        /// for example 5384+362=5746 and 5746+471=6217, so inserting or removing a segment means
        /// shifting every later offset.
        /// </summary>
        private HtmlGenericControl BuildMainDiv()
        {
            HtmlGenericControl div = new HtmlGenericControl("div");
            MainDivIdValue = div;
            div.ID = "MainDivIdValue";
            IParserAccessor parser = div;
            parser.AddParsedSubObject(new LiteralControl("\r\n                                    "));
            parser.AddParsedSubObject(BuildColNameLabel());
            parser.AddParsedSubObject(CreateResourceBasedLiteralControl(5384, 362, true));
            parser.AddParsedSubObject(BuildTopBackButton());
            parser.AddParsedSubObject(new LiteralControl("\r\n                                                        "));
            parser.AddParsedSubObject(BuildHomeButton());
            parser.AddParsedSubObject(new LiteralControl("\r\n                                                        "));
            parser.AddParsedSubObject(BuildTopLogoutButton());
            parser.AddParsedSubObject(CreateResourceBasedLiteralControl(5746, 471, true));
            parser.AddParsedSubObject(BuildSmallStaffPhoto());
            parser.AddParsedSubObject(CreateResourceBasedLiteralControl(6217, 626, true));
            parser.AddParsedSubObject(BuildSideLogoutButton());
            parser.AddParsedSubObject(new LiteralControl("\r\n                                                            "));
            parser.AddParsedSubObject(BuildSideBackButton());
            parser.AddParsedSubObject(CreateResourceBasedLiteralControl(6843, 318, true));
            parser.AddParsedSubObject(BuildLargeStaffPhoto());
            parser.AddParsedSubObject(CreateResourceBasedLiteralControl(7161, 509, true));

            // Each label is created, stored in its member and then appended, so that member refers
            // to the same instance that renders.
            lbslstaffname = CreateInfoLabel("lbslstaffname");
            parser.AddParsedSubObject(lbslstaffname);
            parser.AddParsedSubObject(new LiteralControl("\r\n                                                                            <br />\r\n                                                                            "));
            lbldesignation = CreateInfoLabel("lbldesignation");
            parser.AddParsedSubObject(lbldesignation);
            parser.AddParsedSubObject(new LiteralControl("\r\n                                                                            <br />\r\n                                                                            "));
            lbldept = CreateInfoLabel("lbldept");
            parser.AddParsedSubObject(lbldept);
            parser.AddParsedSubObject(CreateResourceBasedLiteralControl(7670, 1199, true));

            // Six menu items are built in the same order: Master, Operation, Report, Report Card
            // Master, Report Card Operation and Report Card Report. Each wraps its own tabs list,
            // which stays reachable through its member for adding entries.
            tabs1 = CreateMenuList("tabs1");
            MasterList = CreateMenuItem("MasterList", "<a href=\"#\"><span>\r\n                                                                Master</span></a>\r\n                                                                ", tabs1);
            parser.AddParsedSubObject(MasterList);
            parser.AddParsedSubObject(new LiteralControl("\r\n                                                            "));

            tabs2 = CreateMenuList("tabs2");
            OperationList = CreateMenuItem("OperationList", "<a href=\"#\"><span>\r\n                                                                Operation</span></a>\r\n                                                                ", tabs2);
            parser.AddParsedSubObject(OperationList);
            parser.AddParsedSubObject(new LiteralControl("\r\n                                                            "));

            tabs3 = CreateMenuList("tabs3");
            ReportList = CreateMenuItem("ReportList", "<a href=\"#\"><span>\r\n                                                                Report</span></a>", tabs3);
            parser.AddParsedSubObject(ReportList);
            parser.AddParsedSubObject(new LiteralControl("\r\n                                                            "));

            tabs4 = CreateMenuList("tabs4");
            ChartList = CreateMenuItem("ChartList", "<a href=\"#\"><span>\r\n                                                                Report Card Master</span></a>", tabs4);
            parser.AddParsedSubObject(ChartList);
            parser.AddParsedSubObject(new LiteralControl("\r\n                                                            "));

            tabs5 = CreateMenuList("tabs5");
            RepCardOp = CreateMenuItem("RepCardOp", "<a href=\"#\"><span>\r\n                                                                Report Card Operation</span></a>", tabs5);
            parser.AddParsedSubObject(RepCardOp);
            parser.AddParsedSubObject(new LiteralControl("\r\n                                                            "));

            tabs6 = CreateMenuList("tabs6");
            RepCardRep = CreateMenuItem("RepCardRep", "<a href=\"#\"><span>\r\n                                                                Report Card Report</span></a>", tabs6);
            parser.AddParsedSubObject(RepCardRep);
            // The last segment inside the div ends at 8869+469=9338, which is the offset where
            // BuildForm's first segment begins.
            parser.AddParsedSubObject(CreateResourceBasedLiteralControl(8869, 469, true));
            return div;
        }

        /// <summary>
        /// Works like BuildHeadPlaceHolder but for "MainContent"; this is where each content page's
        /// main body is placed.
        /// </summary>
        private ContentPlaceHolder BuildMainContentPlaceHolder()
        {
            ContentPlaceHolder placeHolder = new ContentPlaceHolder();
            MainContent = placeHolder;
            placeHolder.ID = "MainContent";
            if (ContentTemplates != null)
            {
                templateMainContent = (ITemplate)ContentTemplates["MainContent"];
            }
            if (templateMainContent != null)
            {
                InstantiateInContentPlaceHolder(placeHolder, templateMainContent);
            }
            else
            {
                ((IParserAccessor)placeHolder).AddParsedSubObject(new LiteralControl("\r\n        "));
            }
            return placeHolder;
        }

        /// <summary>
        /// The form wraps both the menu div and the main placeholder, so buttons in the header and
        /// controls from content pages post back through the same form.
        /// </summary>
        private HtmlForm BuildForm()
        {
            HtmlForm form = new HtmlForm();
            form1 = form;
            form.ID = "form1";
            IParserAccessor parser = form;
            parser.AddParsedSubObject(CreateResourceBasedLiteralControl(9338, 825, true));
            parser.AddParsedSubObject(BuildMainDiv());
            // Resource markup that sits between the menu div and the content area, running from
            // 10163 for 388 characters.
            parser.AddParsedSubObject(CreateResourceBasedLiteralControl(10163, 388, true));
            parser.AddParsedSubObject(BuildMainContentPlaceHolder());
            // Closes a div element whose opening tag comes from the resource markup rather than
            // from a literal in this method.
            parser.AddParsedSubObject(new LiteralControl("\r\n    </div>\r\n    "));
            return form;
        }

        /// <summary>
        /// Adds the doctype and html frame around the head and form built above; the page's direct
        /// children are these five nodes, in this order.
        /// </summary>
        private void BuildControlTree()
        {
            IParserAccessor parser = this;
            parser.AddParsedSubObject(new LiteralControl("\r\n\r\n<!DOCTYPE html PUBLIC \"-//W3C//DTD XHTML 1.0 Transitional//EN\" \"http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd\">\r\n<html xmlns=\"http://www.w3.org/1999/xhtml\">\r\n"));
            parser.AddParsedSubObject(BuildPageHead());
            parser.AddParsedSubObject(new LiteralControl("\r\n<body>\r\n    "));
            parser.AddParsedSubObject(BuildForm());
            parser.AddParsedSubObject(new LiteralControl("\r\n</body>\r\n</html>\r\n"));
        }

        /// <summary>
        /// The base call runs first, then the resource pointer is set, then the tree is built.
        /// Building before setting the pointer would leave CreateResourceBasedLiteralControl with
        /// no resource to read from.
        /// </summary>
        protected override void FrameworkInitialize()
        {
            base.FrameworkInitialize();
            SetStringResourcePointer(stringResource, 0);
            BuildControlTree();
        }
    }
}
