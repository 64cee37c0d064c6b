/*
 * Tests ConnectionForm by its control names: each test shows a new form and closes it afterwards.
 * Execute types action URLs, one per line, clicks OK and returns the text the form writes into
 * optOrders. The tests check the defaults, the exact output for lines with and without
 * $ORDER_NUMBER and for two connection types, the clipboard copy, password masking, the NEW login
 * entry, the order options, the About dialog and resizing.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using QWImport;
using Xunit;

namespace Tests
{
    /// <summary>
    /// xUnit creates a new instance for each test and calls Dispose after it, so no test sees
    /// another's form state.
    /// </summary>
    public class ConnectionFormTests : IDisposable
    {
        private readonly ConnectionForm form = new ConnectionForm();

        public ConnectionFormTests()
        {
            form.Show();
        }

        public void Dispose()
        {
            form.Close();
        }

        private T Find<T>(string name) where T : Control
        {
            // Searches nested controls too, so controls inside group boxes are found; a missing
            // name throws at [0] and a wrong type throws at the cast, and either fails the test.
            return (T)form.Controls.Find(name, true)[0];
        }

        private string Execute(params string[] lines)
        {
            // The lines are joined with Environment.NewLine so the form sees separate lines; with
            // no arguments the box is left empty.
            Find<TextBox>("txtActionURLs").Text = string.Join(Environment.NewLine, lines);
            Find<Button>("cmdOK").PerformClick();
            return Find<TextBox>("optOrders").Text;
        }

        [Fact]
        public void OpensWithItsDefaults()
        {
            Assert.Equal("QuoteWerks Workflow Maker", form.Text);
            Assert.Equal(0, Find<ComboBox>("cboEnvironment").SelectedIndex);
            Assert.Equal("QuoteWerks", Find<ComboBox>("cboLogin").Text);
            Assert.Equal(ComboBoxStyle.DropDownList, Find<ComboBox>("cboLogin").DropDownStyle);
        }

        [Fact]
        public void ExecuteWrapsALineWithoutOrderNumber()
        {
            // The same text must also reach the clipboard, so the OK click copies its output as
            // well as showing it.
            Assert.Equal("  ~a~ ~SQLURL~~[!] ", Execute("a"));
            Assert.Equal("  ~a~ ~SQLURL~~[!] ", Clipboard.GetText());
        }

        [Fact]
        public void ExecuteAppendsTheSuffixToEachLineWithOrderNumber()
        {
            // The second, empty line adds nothing: the output holds only the block for x.
            Assert.Equal(" ~x=$ORDER_NUMBER~ ~SQLURL~~|||||||Yes~  ~[!]|Y|~ ~x=$ORDER_NUMBER~ ~SQLURL~~", Execute("x=$ORDER_NUMBER", ""));
            Find<ComboBox>("cboConnectType").SelectedItem = "OLEDB";
            Find<ComboBox>("cboConnectType").SelectionLength = 0;
            // With OLEDB the middle of each block changes from "|||||||Yes~" to "|||||Opt
            // Today~||Yes~", and each of the two lines gets its own block, in input order.
            Assert.Equal(" ~x=$ORDER_NUMBER~ ~SQLURL~~|||||Opt Today~||Yes~  ~[!]|Y|~ ~x=$ORDER_NUMBER~ ~SQLURL~~ ~y=$ORDER_NUMBER~ ~SQLURL~~|||||Opt Today~||Yes~  ~[!]|Y|~ ~y=$ORDER_NUMBER~ ~SQLURL~~",
                Execute("x=$ORDER_NUMBER", "y=$ORDER_NUMBER"));
        }

        [Fact]
        public void ExecuteWithNoActionUrlsGivesNoOptions()
        {
            Assert.Equal("", Execute());
        }

        [Fact]
        public void ShowCredentialUnmasksAndMasksThePassword()
        {
            CheckBox show = Find<CheckBox>("chkShowCreds");
            TextBox password = Find<TextBox>("txtPassword");
            show.Checked = true;
            // A PasswordChar of '\0' means the text is shown unmasked.
            Assert.Equal('\0', password.PasswordChar);
            show.Checked = false;
            Assert.Equal('*', password.PasswordChar);
        }

        [Fact]
        public void ChoosingNewEmptiesTheLoginForTypingANewOne()
        {
            ComboBox login = Find<ComboBox>("cboLogin");
            login.SelectedItem = "NEW";
            // Mono raises no TextChanged for a list selection; Windows does, so raise it as Windows would.
            typeof(ComboBox).GetMethod("OnTextChanged", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(login, new object[] { EventArgs.Empty });
            // Picking NEW clears the text and switches the box from the DropDownList style checked
            // at start to DropDown, so a name can be typed.
            Assert.Equal("", login.Text);
            Assert.Equal(ComboBoxStyle.DropDown, login.DropDownStyle);
            login.Text = "Alice";
            Assert.Equal("Alice", login.Text);
            // Typing a new name keeps the editable style.
            Assert.Equal(ComboBoxStyle.DropDown, login.DropDownStyle);
        }

        [Fact]
        public void OrderOptionsDisableAndEnableTheOrderBox()
        {
            Find<RadioButton>("optCRNumber").PerformClick();
            Assert.False(form.txtOrder.Enabled);
            Find<RadioButton>("optOrderNumber").PerformClick();
            Assert.True(form.txtOrder.Enabled);
        }

        [Fact]
        public void AboutShowsTheNameAndVersion()
        {
            using (Ui ui = new Ui())
            {
                ui.Answering(() => Find<Button>("btnAbout").PerformClick());
                // Exactly one entry is expected in ui.Dialogs: the name, a new line, then "Version
                // " with the application's product version.
                Assert.Equal("QuoteWerks Workflow Maker" + Environment.NewLine + "Version " + Application.ProductVersion, ui.Dialogs.Single());
            }
        }

        [Fact]
        public void ResizingKeepsTheControlsInsideTheForm()
        {
            form.Width = 900;
            // DoResize is not public, so it is called through reflection after the width is set.
            form.GetType().GetMethod("DoResize", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(form, null);
            // The password box keeps 109 pixels of margin (791 at a form width of 900) and the
            // group box 27 (873).
            Assert.Equal(900 - 109, Find<TextBox>("txtPassword").Width);
            Assert.Equal(900 - 27, Find<GroupBox>("groupBox1").Width);
        }
    }
}
