/*
 * Drives the frmAddIP dialog through DialogDriver, which makes the same ShowfrmAddIP call as
 * Program. OK writes the fields into the passed Property and Cancel leaves it untouched; edit mode
 * shows a preloaded profile; radio buttons enable group boxes; address fields filter keys, fill a
 * mask by class and keep the focus on a bad address. The adapter list and the extract button are
 * checked against this machine's adapters.
 */
using System.Linq;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace IPSwitcher.Tests
{
    public class frmAddIPTests
    {
        [Fact]
        public void AddGivesBackTheFilledProperty()
        {
            var pro = new Property();
            // false opens the dialog to add a profile; the callback runs from DialogDriver's timer
            // once the dialog shows.
            var dr = DialogDriver.Show(false, ref pro, f =>
            {
                f.Get<TextBox>("edtName").Text = "office";
                // Checking rbSetIp and rbSetDNS selects static settings, which come back as
                // DHCPEnabled and AutoDNS both false.
                f.Get<RadioButton>("rbSetIp").Checked = true;
                f.Get<TextBox>("edtIP").Text = "10.0.0.5";
                f.Get<TextBox>("edtSubnetMask").Text = "255.255.255.0";
                f.Get<TextBox>("edtGateway").Text = "10.0.0.1";
                f.Get<RadioButton>("rbSetDNS").Checked = true;
                f.Get<TextBox>("edtDns1").Text = "10.0.0.2";
                f.Get<TextBox>("edtDns2").Text = "10.0.0.3";
                f.Get<RadioButton>("proxy_enable").Checked = true;
                f.Get<TextBox>("ed_proxy_ip").Text = "10.0.0.9";
                f.Get<TextBox>("ed_proxy_port").Text = "8080";
                // OK closes the dialog with DialogResult.OK, after which pro holds the values
                // asserted below.
                f.Get<Button>("btnOK").PerformClick();
            });

            Assert.Equal(DialogResult.OK, dr);
            Assert.Equal("office", pro.Name);
            Assert.False(pro.DHCPEnabled);
            Assert.Equal(new[] { "10.0.0.5" }, pro.Ip);
            Assert.Equal(new[] { "255.255.255.0" }, pro.SubnetMask);
            Assert.Equal(new[] { "10.0.0.1" }, pro.Gateway);
            Assert.False(pro.AutoDNS);
            Assert.Equal(new[] { "10.0.0.2", "10.0.0.3" }, pro.Dns);
            Assert.True(pro.proxy_enable);
            Assert.Equal("10.0.0.9", pro.proxy_ip);
            Assert.Equal("8080", pro.proxy_port);
        }

        [Fact]
        public void CancelGivesBackAnUnfilledProperty()
        {
            var pro = new Property();
            var dr = DialogDriver.Show(false, ref pro, f =>
            {
                f.Get<TextBox>("edtName").Text = "office";
                f.Get<Button>("btnCancel").PerformClick();
            });

            Assert.Equal(DialogResult.Cancel, dr);
            // Cancel after typing a name must write nothing back, so Name stays null and the lists
            // stay empty.
            Assert.Null(pro.Name);
            Assert.Empty(pro.Ip);
            Assert.Empty(pro.Dns);
        }

        [Fact]
        public void EditShowsTheProfileAndGivesBackTheChanges()
        {
            // A static profile with the proxy on; edit mode must show each value in its field.
            var pro = new Property { Name = "home", NetcardName = "lo", DHCPEnabled = false, AutoDNS = false,
                                     proxy_enable = true, proxy_ip = "127.0.0.1", proxy_port = "3128" };
            pro.Ip.Add("192.168.1.5");
            pro.SubnetMask.Add("255.255.255.0");
            pro.Gateway.Add("192.168.1.1");
            pro.Dns.AddRange(new[] { "192.168.1.2", "192.168.1.3" });
            string shown = null;
            var dr = DialogDriver.Show(true, ref pro, f =>
            {
                // Reads the fields at open time, before any change, in the order the expected
                // string lists them.
                shown = string.Join(",", f.Get<TextBox>("edtName").Text, f.Get<ComboBox>("cbNetCards").Text,
                    f.Get<RadioButton>("rbSetIp").Checked, f.Get<TextBox>("edtIP").Text,
                    f.Get<TextBox>("edtSubnetMask").Text, f.Get<TextBox>("edtGateway").Text,
                    f.Get<RadioButton>("rbSetDNS").Checked, f.Get<TextBox>("edtDns1").Text,
                    f.Get<TextBox>("edtDns2").Text, f.Get<RadioButton>("proxy_enable").Checked,
                    f.Get<TextBox>("ed_proxy_ip").Text, f.Get<TextBox>("ed_proxy_port").Text);
                // Only the IP and the DNS mode change; NetcardName and proxy_port are expected to
                // come back unchanged.
                f.Get<TextBox>("edtIP").Text = "192.168.1.6";
                f.Get<RadioButton>("rbAutoDNS").Checked = true;
                f.Get<Button>("btnOK").PerformClick();
            });

            // rbSetIp and rbSetDNS show True because DHCPEnabled and AutoDNS are false.
            Assert.Equal("home,lo,True,192.168.1.5,255.255.255.0,192.168.1.1,True,192.168.1.2,192.168.1.3,True,127.0.0.1,3128",
                         shown);
            Assert.Equal(DialogResult.OK, dr);
            Assert.Equal("lo", pro.NetcardName);
            Assert.Equal(new[] { "192.168.1.6" }, pro.Ip);
            Assert.True(pro.AutoDNS);
            Assert.Equal("3128", pro.proxy_port);
        }

        [Fact]
        public void GroupsAreEnabledOnlyWhileUseTheFollowingIsChecked()
        {
            var pro = new Property();
            string seen = null;
            DialogDriver.Show(false, ref pro, f =>
            {
                // Enabled of the IP, DNS and proxy group boxes, in that order.
                string Groups() => string.Join(",", f.Get<GroupBox>("gbIPSet").Enabled,
                    f.Get<GroupBox>("gbDNSSet").Enabled, f.Get<GroupBox>("proxy_box").Enabled);
                seen = Groups();
                f.Get<RadioButton>("rbSetIp").Checked = true;
                f.Get<RadioButton>("rbSetDNS").Checked = true;
                f.Get<RadioButton>("proxy_enable").Checked = true;
                seen += ";" + Groups();
                // Choosing the automatic or disabled option again must disable each group.
                f.Get<RadioButton>("rbAutoIp").Checked = true;
                f.Get<RadioButton>("rbAutoDNS").Checked = true;
                f.Get<RadioButton>("proxy_disable").Checked = true;
                seen += ";" + Groups();
                f.Get<Button>("btnCancel").PerformClick();
            });

            Assert.Equal("False,False,False;True,True,True;False,False,False", seen);
        }

        [Fact]
        public void AddressFieldsFilterKeysAndFillTheMaskByClass()
        {
            var pro = new Property();
            string seen = null;
            DialogDriver.Show(false, ref pro, f =>
            {
                var ip = f.Get<TextBox>("edtIP");
                // Keeps the keys the IP field lets through: 'a' and '|' are swallowed while '1',
                // '.' and backspace pass.
                seen = new string("a|1.\b".Where(c => !ip.Swallows(c)).ToArray());
                f.Get<RadioButton>("rbSetIp").Checked = true;
                foreach (var address in new[] { "10.1.2.3", "172.16.0.1", "192.168.0.1" })
                {
                    ip.Text = address;
                    // Moving the focus from the IP field to the gateway makes the IP field lose
                    // it, which is when the mask is expected.
                    ip.Focus();
                    f.Get<TextBox>("edtGateway").Focus();
                    seen += ";" + f.Get<TextBox>("edtSubnetMask").Text;
                }
                f.Get<Button>("btnCancel").PerformClick();
            });

            Assert.Equal("1.\b;255.0.0.0;255.255.0.0;255.255.255.0", seen);
        }

        [Fact]
        public void LeavingABadAddressSaysSoAndKeepsTheFocus()
        {
            var pro = new Property();
            string seen = null;
            DialogDriver.Show(false, ref pro, f =>
            {
                f.Get<RadioButton>("rbSetIp").Checked = true;
                foreach (var name in new[] { "edtIP", "edtSubnetMask" })
                {
                    var field = f.Get<TextBox>(name);
                    // The last octet is over 255, so the address is invalid.
                    field.Text = "10.0.0.256";
                    field.Focus();
                    // Moving the focus away should raise the warning box; CloseMessageBox closes
                    // it and returns its text for the check.
                    var box = DialogDriver.CloseMessageBox(() => f.Get<TextBox>("edtGateway").Focus());
                    Assert.Contains("请输入合法的 IP 地址！", box);
                    // ActiveControl still being the bad field shows the focus did not move.
                    seen += f.ActiveControl.Name + ";";
                    field.Text = "";
                }
                // Enter presses OK while the field keeps the focus.
                var ip = f.Get<TextBox>("edtIP");
                ip.Text = "10.0.0.256";
                ip.Focus();
                // Pressing OK with a bad IP must warn too and leave the dialog open with the focus
                // on edtIP.
                Assert.Contains("请输入合法的 IP 地址！", DialogDriver.CloseMessageBox(() => f.Get<Button>("btnOK").PerformClick()));
                seen += f.ActiveControl.Name;
                ip.Text = "";
                f.Get<Button>("btnCancel").PerformClick();
            });

            Assert.Equal("edtIP;edtSubnetMask;edtIP", seen);
        }

        [Fact]
        public void TheAdapterListHoldsTheAdaptersWithAnIPv4Address()
        {
            var pro = new Property();
            string[] listed = null;
            DialogDriver.Show(false, ref pro, f =>
            {
                listed = f.Get<ComboBox>("cbNetCards").Items.Cast<string>().ToArray();
                f.Get<Button>("btnCancel").PerformClick();
            });

            // An adapter described as lo must exist on the test machine; later tests select it.
            Assert.Contains("lo", listed);
            foreach (var ni in NetworkInterface.GetAllNetworkInterfaces())
            {
                // An adapter should be listed exactly when it has an IPv4 unicast address, the
                // rule the WMI stub uses for IPEnabled.
                var hasIPv4 = ni.GetIPProperties().UnicastAddresses
                    .Any(a => a.Address.AddressFamily == AddressFamily.InterNetwork);
                Assert.Equal(hasIPv4, listed.Contains(ni.Description));
            }
        }

        [Fact]
        public void ExtractReadsTheChosenAdapter()
        {
            var pro = new Property();
            string seen = null;
            DialogDriver.Show(false, ref pro, f =>
            {
                // button1 is expected to fill the fields from the selected adapter.
                f.Get<ComboBox>("cbNetCards").SelectedItem = "lo";
                f.Get<Button>("button1").PerformClick();
                seen = string.Join(",", f.Get<TextBox>("edtIP").Text, f.Get<TextBox>("edtSubnetMask").Text,
                    f.Get<TextBox>("edtGateway").Text, f.Get<RadioButton>("rbSetIp").Checked,
                    f.Get<RadioButton>("rbSetDNS").Checked);
                f.Get<Button>("btnOK").PerformClick();
            });

            Assert.Equal("127.0.0.1,255.0.0.0,,True,True", seen);
            Assert.False(pro.DHCPEnabled);
        }

        [Fact]
        public void ExtractWithNoAdapterAsksForOne()
        {
            var pro = new Property();
            string box = null;
            DialogDriver.Show(false, ref pro, f =>
            {
                // Clicking extract with no adapter selected should warn instead of reading one.
                box = DialogDriver.CloseMessageBox(() => f.Get<Button>("button1").PerformClick());
                f.Get<Button>("btnCancel").PerformClick();
            });

            Assert.Contains("请先选择网卡!", box);
        }

        [Theory]
        [InlineData("192.168.1.1", true)]
        [InlineData("0.0.0.0", true)]
        [InlineData("255.255.255.255", true)]
        [InlineData("1.2.3.256", false)]
        [InlineData("1.2.3", false)]
        [InlineData("1.2.3.4.5", false)]
        [InlineData("a.b.c.d", false)]
        [InlineData("1..2.3", false)]
        [InlineData("", false)]
        public void IsIPTakesOnlyADottedQuad(string text, bool expected)
        {
            Assert.Equal(expected, IPSwitcher.IsIP(text));
        }
    }
}
