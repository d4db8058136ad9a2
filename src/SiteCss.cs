/*
 * Writes a fixed stylesheet to a file whose path is given when the object is constructed.
 * Constructing with a path stores it in the one field and immediately calls the private generator,
 * so building the object and writing the file happen in a single step. The parameterless
 * constructor stores nothing and writes nothing. The generator builds every CSS rule line by line
 * in memory, then writes the whole text in one call before the file is closed. No input changes
 * the content, so only the target path differs between runs.
 */
using System.IO;
using System.Text;

namespace AspxFormsGen5
{
    /// <summary>
    /// The class is not partial and its generator is private. Constructing it with a path is
    /// therefore the only way to produce output, and the instance has no further work once the
    /// constructor returns.
    /// </summary>
    class SiteCss
    {
        #region Attributes

        /// <summary>
        /// Target path for the stylesheet. It stays null for an instance made with the
        /// parameterless constructor; otherwise it is set once, before the generator reads it.
        /// </summary>
        private string _fullFileNamePath = null;

        #endregion Attributes

        #region Constructors

        /// <summary>
        /// Leaves the path null and writes no file. The generator is reachable only through the
        /// other constructor, so an instance made here produces no output at all.
        /// </summary>
        internal SiteCss()
        {
            // Empty on purpose.
        }

        /// <summary>
        /// Writes the stylesheet as a side effect of construction. Any I/O failure therefore
        /// surfaces as an exception from new SiteCss(path), and no instance is returned. An
        /// existing file at that path is replaced, not appended to.
        /// </summary>
        internal SiteCss(string fullFileNamePath)
        {
            // This must be assigned before the call below, because the generator reads only this
            // field and a null path makes the StreamWriter constructor throw
            // ArgumentNullException.
            this._fullFileNamePath = fullFileNamePath;
            GenerateCss();
        }

        #endregion Constructors

        #region Methods

        /// <summary>
        /// Builds the whole stylesheet in a StringBuilder and writes it in one operation. Each
        /// AppendLine adds Environment.NewLine, so the output's line endings follow the platform
        /// the generator runs on. Rule order matters: when two rules have equal specificity and set
        /// the same property, the browser applies the one appended later.
        /// </summary>
        private void GenerateCss()
        {
            // Opening the writer creates the file or truncates an existing one. The using block
            // disposes the writer even if an exception occurs while the text is built. An empty
            // path, a directory that does not exist or a path without write access makes this line
            // throw before anything is written.
            using (StreamWriter sw = new StreamWriter(this._fullFileNamePath))
            {
                StringBuilder sb = new StringBuilder();

                sb.AppendLine(@"/*----------------------------------------------------------");
                sb.AppendLine(@"The base color for this template is #5c87b2. If you'd like");
                sb.AppendLine(@"to use a different color start by replacing all instances of");
                sb.AppendLine(@"#5c87b2 with your new color.");
                sb.AppendLine(@"----------------------------------------------------------*/");

                // The body background uses the base colour named in the banner. Margin and padding
                // are zeroed so the layout boxes below start at the window edge.
                sb.AppendLine(@"body {");
                sb.AppendLine(@"    background-color: #5c87b2;");
                sb.AppendLine(@"    font-size: 12px;");
                // In a verbatim string a doubled quote yields one quote character. This line
                // therefore emits font-family: "Trebuchet MS", Verdana, Helvetica, Sans-Serif;
                // with the multi-word font name quoted.
                sb.AppendLine(@"    font-family: ""Trebuchet MS"", Verdana, Helvetica, Sans-Serif;");
                sb.AppendLine(@"    margin: 0;");
                sb.AppendLine(@"    padding: 0;");
                sb.AppendLine(@"    color: #696969;");
                sb.AppendLine(@"}");
                // An empty AppendLine emits only a newline, which gives a blank line between rules
                // in the output. The rules that follow use the same pattern.
                sb.AppendLine(@"");

                // Link states are appended in the order link, visited, hover, active. These
                // selectors share one specificity, so this order lets hover and active override
                // the colours set for link and visited.
                sb.AppendLine(@"a:link {");
                sb.AppendLine(@"    color: #034af3;");
                sb.AppendLine(@"    text-decoration: underline;");
                sb.AppendLine(@"}");
                sb.AppendLine(@"");

                sb.AppendLine(@"a:visited {");
                sb.AppendLine(@"    color: #505abc;");
                sb.AppendLine(@"}");
                sb.AppendLine(@"");

                sb.AppendLine(@"a:hover {");
                sb.AppendLine(@"    color: #1d60ff;");
                sb.AppendLine(@"    text-decoration: none;");
                sb.AppendLine(@"}");
                sb.AppendLine(@"");

                sb.AppendLine(@"a:active {");
                sb.AppendLine(@"    color: #12eb87;");
                sb.AppendLine(@"}");
                sb.AppendLine(@"");

                sb.AppendLine(@"p, ul {");
                sb.AppendLine(@"    margin-bottom: 20px;");
                sb.AppendLine(@"    line-height: 1.6em;");
                sb.AppendLine(@"}");
                sb.AppendLine(@"");

                sb.AppendLine(@"header,");
                sb.AppendLine(@"footer,");
                sb.AppendLine(@"nav,");
                sb.AppendLine(@"section {");
                sb.AppendLine(@"    display: block;");
                sb.AppendLine(@"}");
                sb.AppendLine(@"");

                sb.AppendLine(@"/* HEADINGS ");
                sb.AppendLine(@"----------------------------------------------------------*/");

                // Shared heading defaults come first so the per-level rules below can override
                // font-size. For example, h1 ends up at 2em because its rule is appended after
                // this 1.5em one.
                sb.AppendLine(@"h1, h2, h3, h4, h5, h6 {");
                sb.AppendLine(@"    font-size: 1.5em;");
                sb.AppendLine(@"    color: #000;");
                sb.AppendLine(@"}");
                sb.AppendLine(@"");

                sb.AppendLine(@"h1 {");
                sb.AppendLine(@"    font-size: 2em;");
                sb.AppendLine(@"    padding-bottom: 0;");
                sb.AppendLine(@"    margin-bottom: 0;");
                sb.AppendLine(@"}");
                sb.AppendLine(@"");

                sb.AppendLine(@"h2 {");
                sb.AppendLine(@"    padding: 0 0 10px 0;");
                sb.AppendLine(@"}");
                sb.AppendLine(@"");

                sb.AppendLine(@"h3 {");
                sb.AppendLine(@"    font-size: 1.2em;");
                sb.AppendLine(@"}");
                sb.AppendLine(@"");

                sb.AppendLine(@"h4 {");
                sb.AppendLine(@"    font-size: 1.1em;");
                sb.AppendLine(@"}");
                sb.AppendLine(@"");

                sb.AppendLine(@"h5, h6 {");
                sb.AppendLine(@"    font-size: 1em;");
                sb.AppendLine(@"}");
                sb.AppendLine(@"");

                sb.AppendLine(@"/* PRIMARY LAYOUT ELEMENTS");
                sb.AppendLine(@"----------------------------------------------------------*/");
                sb.AppendLine(@"");
                sb.AppendLine(@"/* you can specify a greater or lesser percentage for the ");
                sb.AppendLine(@"page width. Or, you can specify an exact pixel width. */");
                // .page has a fixed width of 1260px. With left and right margins set to auto, the
                // spare horizontal space is split evenly, which centres the page.
                sb.AppendLine(@".page {");
                sb.AppendLine(@"    width: 1260px;");
                sb.AppendLine(@"    margin-left: auto;");
                sb.AppendLine(@"    margin-right: auto;");
                sb.AppendLine(@"}");
                sb.AppendLine(@"");

                sb.AppendLine(@"header, #header {");
                sb.AppendLine(@"    position: relative;");
                sb.AppendLine(@"    margin-bottom: 0px;");
                sb.AppendLine(@"    color: #000;");
                sb.AppendLine(@"    padding: 0;");
                sb.AppendLine(@"}");
                sb.AppendLine(@"");

                // Each selector in the list matches either the header element or an element whose
                // id is header. The !important flag makes the 32px size beat the 2em from the
                // earlier h1 rule, whatever their order or specificity.
                sb.AppendLine(@"header h1, #header h1 {");
                sb.AppendLine(@"    font-weight: bold;");
                sb.AppendLine(@"    padding: 5px 0;");
                sb.AppendLine(@"    margin: 0;");
                sb.AppendLine(@"    color: #fff;");
                sb.AppendLine(@"    border: none;");
                sb.AppendLine(@"    line-height: 2em;");
                sb.AppendLine(@"    font-size: 32px !important;");
                sb.AppendLine(@"    text-shadow: 1px 1px 2px #111;");
                sb.AppendLine(@"}");
                sb.AppendLine(@"");

                // Rounds only the top-left corner. The prefixed copies repeat the same value for
                // older WebKit and Gecko engines. The footer and menu rules below use the same
                // three-line pattern, so a radius change has to be made on all three lines.
                sb.AppendLine(@"#main {");
                sb.AppendLine(@"    padding: 30px 30px 15px 30px;");
                sb.AppendLine(@"    background-color: #fff;");
                sb.AppendLine(@"    border-radius: 4px 0 0 0;");
                sb.AppendLine(@"    -webkit-border-radius: 4px 0 0 0;");
                sb.AppendLine(@"    -moz-border-radius: 4px 0 0 0;");
                sb.AppendLine(@"}");
                sb.AppendLine(@"");

                sb.AppendLine(@"footer, ");
                sb.AppendLine(@"#footer {");
                sb.AppendLine(@"    background-color: #fff;");
                sb.AppendLine(@"    color: #999;");
                sb.AppendLine(@"    padding: 10px 0;");
                sb.AppendLine(@"    text-align: center;");
                sb.AppendLine(@"    line-height: normal;");
                sb.AppendLine(@"    margin: 0 0 30px 0;");
                sb.AppendLine(@"    font-size: .9em;");
                sb.AppendLine(@"    border-radius: 0 0 4px 4px;");
                sb.AppendLine(@"    -webkit-border-radius: 0 0 4px 4px;");
                sb.AppendLine(@"    -moz-border-radius: 0 0 4px 4px;");
                sb.AppendLine(@"}");
                sb.AppendLine(@"");

                sb.AppendLine(@"/* TAB MENU  ");
                sb.AppendLine(@"----------------------------------------------------------*/");
                // This border repeats the base colour in capital letters. Replacing the colour as
                // the banner suggests therefore needs a case-insensitive search, or this
                // occurrence is left unchanged.
                sb.AppendLine(@"ul#menu {");
                sb.AppendLine(@"    border-bottom: 1px #5C87B2 solid;");
                sb.AppendLine(@"    padding: 0 0 2px;");
                sb.AppendLine(@"    position: relative;");
                sb.AppendLine(@"    margin: 0;");
                sb.AppendLine(@"    text-align: right;");
                sb.AppendLine(@"}");
                sb.AppendLine(@"");

                // Displaying the list items inline without bullets turns the menu list into a
                // horizontal row. The right alignment set on ul#menu pushes that row to the right
                // edge.
                sb.AppendLine(@"ul#menu li {");
                sb.AppendLine(@"    display: inline;");
                sb.AppendLine(@"    list-style: none;");
                sb.AppendLine(@"}");
                sb.AppendLine(@"");

                sb.AppendLine(@"ul#menu li#greeting {");
                sb.AppendLine(@"    padding: 10px 20px;");
                sb.AppendLine(@"    font-weight: bold;");
                sb.AppendLine(@"    text-decoration: none;");
                sb.AppendLine(@"    line-height: 2.8em;");
                sb.AppendLine(@"    color: #fff;");
                sb.AppendLine(@"}");
                sb.AppendLine(@"");

                sb.AppendLine(@"ul#menu li a {");
                sb.AppendLine(@"    padding: 10px 20px;");
                sb.AppendLine(@"    font-weight: bold;");
                sb.AppendLine(@"    text-decoration: none;");
                sb.AppendLine(@"    line-height: 2.8em;");
                sb.AppendLine(@"    background-color: #e8eef4;");
                sb.AppendLine(@"    color: #034af3;");
                sb.AppendLine(@"    border-radius: 4px 4px 0 0;");
                sb.AppendLine(@"    -webkit-border-radius: 4px 4px 0 0;");
                sb.AppendLine(@"    -moz-border-radius: 4px 4px 0 0;");
                sb.AppendLine(@"}");
                sb.AppendLine(@"");

                // These selectors add a pseudo-class to ul#menu li a, which makes them more
                // specific than that rule. They therefore override its background colour while the
                // pointer is over a link or pressing it.
                sb.AppendLine(@"ul#menu li a:hover {");
                sb.AppendLine(@"    background-color: #fff;");
                sb.AppendLine(@"    text-decoration: none;");
                sb.AppendLine(@"}");
                sb.AppendLine(@"");

                sb.AppendLine(@"ul#menu li a:active {");
                sb.AppendLine(@"    background-color: #a6e2a6;");
                sb.AppendLine(@"    text-decoration: none;");
                sb.AppendLine(@"}");
                sb.AppendLine(@"");

                // This selector has an id, a class and three element names, so its specificity
                // beats ul#menu li a. The white background and black text of the selected tab
                // therefore win over the default tab colours.
                sb.AppendLine(@"ul#menu li.selected a {");
                sb.AppendLine(@"    background-color: #fff;");
                sb.AppendLine(@"    color: #000;");
                sb.AppendLine(@"}");
                sb.AppendLine(@"");

                sb.AppendLine(@"/* FORM LAYOUT ELEMENTS");
                sb.AppendLine(@"----------------------------------------------------------*/");
                sb.AppendLine(@"");

                sb.AppendLine(@"fieldset {");
                sb.AppendLine(@"    border: 1px solid #ddd;");
                sb.AppendLine(@"    padding: 20px 20px 20px 20px;");
                sb.AppendLine(@"    margin: 0 0 1.5em 0;");
                sb.AppendLine(@"}");
                sb.AppendLine(@"");

                sb.AppendLine(@"legend {");
                sb.AppendLine(@"    font-size: 1.2em;");
                sb.AppendLine(@"    font-weight: bold;");
                sb.AppendLine(@"");
                sb.AppendLine(@"}");
                sb.AppendLine(@"");

                sb.AppendLine(@".button-150");
                sb.AppendLine(@"{");
                sb.AppendLine(@"    width: 150px;");
                sb.AppendLine(@"    padding: 2px;");
                sb.AppendLine(@"}");
                sb.AppendLine(@"");

                sb.AppendLine(@".button-100");
                sb.AppendLine(@"{");
                sb.AppendLine(@"    width: 100px;");
                sb.AppendLine(@"    padding: 2px;");
                sb.AppendLine(@"}");
                sb.AppendLine(@"");

                sb.AppendLine(@"/* TABLE");
                sb.AppendLine(@"----------------------------------------------------------*/");
                sb.AppendLine(@"");

                // These rules apply only to a table whose id is gridStyle. border-collapse merges
                // adjacent table and cell borders into single lines, so the 1px borders do not
                // double up between neighbouring cells.
                sb.AppendLine(@"table#gridStyle");
                sb.AppendLine(@"{");
                sb.AppendLine(@"  border: solid 1px #e8eef4;");
                sb.AppendLine(@"  border-collapse: collapse;");
                sb.AppendLine(@"}");
                sb.AppendLine(@"");

                sb.AppendLine(@"table#gridStyle td ");
                sb.AppendLine(@"{");
                sb.AppendLine(@"  padding: 5px; ");
                sb.AppendLine(@"  border: solid 1px #e8eef4;");
                sb.AppendLine(@"}");
                sb.AppendLine(@"");

                sb.AppendLine(@"table#gridStyle th");
                sb.AppendLine(@"{");
                sb.AppendLine(@"  padding: 6px 5px;");
                sb.AppendLine(@"  text-align: left;");
                sb.AppendLine(@"  background-color: #e8eef4; ");
                sb.AppendLine(@"  border: solid 1px #e8eef4; ");
                sb.AppendLine(@"}");
                sb.AppendLine(@"");

                sb.AppendLine(@"/* MISC  ");
                sb.AppendLine(@"----------------------------------------------------------*/");

                sb.AppendLine(@".clear {");
                sb.AppendLine(@"    clear: both;");
                sb.AppendLine(@"}");
                sb.AppendLine(@"");

                sb.AppendLine(@".error {");
                sb.AppendLine(@"    color: Red;");
                sb.AppendLine(@"}");
                sb.AppendLine(@"");

                sb.AppendLine(@"nav, ");
                sb.AppendLine(@"#menucontainer {");
                sb.AppendLine(@"    margin-top: 40px;");
                sb.AppendLine(@"}");
                sb.AppendLine(@"");

                sb.AppendLine(@"div#title {");
                sb.AppendLine(@"    display: block;");
                sb.AppendLine(@"    float: left;");
                sb.AppendLine(@"    text-align: left;");
                sb.AppendLine(@"}");
                sb.AppendLine(@"");

                sb.AppendLine(@"#logindisplay {");
                sb.AppendLine(@"    font-size: 1.1em;");
                sb.AppendLine(@"    display: block;");
                sb.AppendLine(@"    text-align: right;");
                sb.AppendLine(@"    margin: 10px;");
                sb.AppendLine(@"    color: White;");
                sb.AppendLine(@"}");
                sb.AppendLine(@"");

                sb.AppendLine(@"#logindisplay a:link {");
                sb.AppendLine(@"    color: white;");
                sb.AppendLine(@"    text-decoration: underline;");
                sb.AppendLine(@"}");
                sb.AppendLine(@"");

                sb.AppendLine(@"#logindisplay a:visited {");
                sb.AppendLine(@"    color: white;");
                sb.AppendLine(@"    text-decoration: underline;");
                sb.AppendLine(@"}");
                sb.AppendLine(@"");

                sb.AppendLine(@"#logindisplay a:hover {");
                sb.AppendLine(@"    color: white;");
                sb.AppendLine(@"    text-decoration: none;");
                sb.AppendLine(@"}");
                sb.AppendLine(@"");

                sb.AppendLine(@"/* Styles for validation helpers");
                sb.AppendLine(@"-----------------------------------------------------------*/");
                // The 16px left padding leaves a gutter for the background image. The image is
                // drawn once, at the top-left corner, beside the message text. The url is
                // root-relative, so the browser resolves it against the site root rather than the
                // stylesheet's folder.
                sb.AppendLine(@".field-validation-error {");
                // This line is written into the output as a CSS comment, so the red declaration is
                // inert. The black colour on the next line is the one that applies.
                sb.AppendLine(@"    /*color: #ff0000; */");
                sb.AppendLine(@"    color: #000000;");
                sb.AppendLine(@"    background: url(""/Content/Images/Unchecked.gif"") no-repeat 0px 0px;");
                sb.AppendLine(@"    padding-left: 16px;");
                sb.AppendLine(@"    font-style: italic;");
                sb.AppendLine(@"}");
                sb.AppendLine(@"");

                sb.AppendLine(@".field-validation-valid {");
                sb.AppendLine(@"    display: none;");
                sb.AppendLine(@"}");
                sb.AppendLine(@"");

                sb.AppendLine(@".input-validation-error {");
                sb.AppendLine(@"    border: 1px solid #ff0000;");
                sb.AppendLine(@"    background-color: #ffeeee;");
                sb.AppendLine(@"}");
                sb.AppendLine(@"");

                sb.AppendLine(@".validation-summary-errors {");
                sb.AppendLine(@"    /*font-weight: bold;*/");
                sb.AppendLine(@"    color: #ff0000;");
                sb.AppendLine(@"    font-style: italic;");
                sb.AppendLine(@"}");
                sb.AppendLine(@"");

                sb.AppendLine(@".validation-summary-valid {");
                sb.AppendLine(@"    display: none;");
                sb.AppendLine(@"}");
                sb.AppendLine(@"");

                sb.AppendLine(@"/* Styles for editor and display helpers");
                sb.AppendLine(@"----------------------------------------------------------*/");
                sb.AppendLine(@".display-label, ");
                sb.AppendLine(@".editor-label {");
                sb.AppendLine(@"    margin: 1em 0 0 0;");
                sb.AppendLine(@"}");

                sb.AppendLine(@".editor-label-bold {");
                sb.AppendLine(@"    margin: 1em 0 0 0;");
                sb.AppendLine(@"    font-weight: bold;");
                sb.AppendLine(@"}");
                sb.AppendLine(@"");

                sb.AppendLine(@".display-field,");
                sb.AppendLine(@".editor-field {");
                sb.AppendLine(@"    margin: 0.5em 0 0 0;");
                sb.AppendLine(@"}");
                sb.AppendLine(@"");

                sb.AppendLine(@".text-box {");
                sb.AppendLine(@"    width: 30em;");
                sb.AppendLine(@"}");
                sb.AppendLine(@"");

                // There is no space between the two class names, so the selector matches only
                // elements that carry both text-box and multi-line. Those elements get this height
                // in addition to the 30em width from .text-box.
                sb.AppendLine(@".text-box.multi-line {");
                sb.AppendLine(@"    height: 6.5em;");
                sb.AppendLine(@"}");
                sb.AppendLine(@"");

                sb.AppendLine(@".tri-state {");
                sb.AppendLine(@"    width: 6em;");
                sb.AppendLine(@"}");
                sb.AppendLine(@"");

                // The comma makes .display-field a separate selector here and in the four rules
                // below, so each rule styles every .display-field element as a whole, not only the
                // nested control. These selectors have equal specificity, so the last rule wins
                // for each property. For example, a .display-field ends up 150px wide, with 1.2em
                // text and 5px padding, from the submit rule.
                sb.AppendLine(@".display-field,");
                sb.AppendLine(@".editor-field textarea {");
                sb.AppendLine(@"    width: 250px;");
                sb.AppendLine(@"    min-height: 75px;");
                sb.AppendLine(@"}");
                sb.AppendLine(@"");

                sb.AppendLine(@".display-field,");
                sb.AppendLine(@".editor-field select {");
                sb.AppendLine(@"    width: 258px;");
                sb.AppendLine(@"    border: 1px solid #ccc;");
                sb.AppendLine(@"    padding: 2px;");
                sb.AppendLine(@"    font-size: 1.2em;");
                sb.AppendLine(@"    color: #444;");
                sb.AppendLine(@"}");
                sb.AppendLine(@"");

                sb.AppendLine(@".display-field,");
                // The attribute selector picks inputs by their type. The doubled quotes produce
                // input[type="text"] in the output.
                sb.AppendLine(@".editor-field input[type=""text""] {");
                sb.AppendLine(@"    width: 250px;");
                sb.AppendLine(@"    border: 1px solid #CCC;");
                sb.AppendLine(@"    padding: 2px;");
                sb.AppendLine(@"}");
                sb.AppendLine(@"");

                sb.AppendLine(@".display-field, ");
                sb.AppendLine(@".editor-field input[type=""password""] {");
                sb.AppendLine(@"    width: 250px;");
                sb.AppendLine(@"    border: 1px solid #CCC;");
                sb.AppendLine(@"    padding: 2px;");
                sb.AppendLine(@"}");
                sb.AppendLine(@"");

                sb.AppendLine(@".display-field,");
                sb.AppendLine(@".editor-field input[type=""submit""] {");
                sb.AppendLine(@"    width: 150px;");
                sb.AppendLine(@"    font-size: 1.2em;");
                sb.AppendLine(@"    padding: 5px;");
                sb.AppendLine(@"}");
                sb.AppendLine(@"");

                sb.AppendLine(@"/* Styles for jgrid");
                sb.AppendLine(@"-----------------------------------------------------------*/");
                // With no spaces, this selector matches one element whose id is jgrid and which
                // also has both the outer and width classes. That element is stretched to the full
                // width of its container.
                sb.AppendLine(@"#jgrid.outer.width {");
                sb.AppendLine(@"    width: 100%;  ");
                sb.AppendLine(@"}");

                // The text is written once, after the last rule has been appended. Disposing the
                // writer at the end of the using block flushes any buffered text and closes the
                // file.
                sw.Write(sb.ToString());
            }
        }

        #endregion Methods
    }
}
