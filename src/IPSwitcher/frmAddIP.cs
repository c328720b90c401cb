/*
 * Dialog for creating or editing a network profile held in a Property object, with its name,
 * adapter, static or DHCP address, DNS servers and proxy. ShowfrmAddIP is the entry point. It
 * fills the adapter list from IPSwitcher and copies an existing Property into the controls when
 * editing. It then shows the form modally and rebuilds the caller's Property from the controls.
 * The automatic-option radio buttons switch the Enabled state of their group boxes. Leave handlers
 * reject malformed addresses and derive a subnet mask from the IP's first octet, and the extract
 * button copies an adapter's current settings into the fields.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace IPSwitcher
{
    /// <summary>
    /// 描    述：修改配置界面
    /// </summary>
    public class frmAddIP : Form
    {
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.ComboBox cbNetCards;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TextBox edtDns1;
        private System.Windows.Forms.TextBox edtDns2;
        private System.Windows.Forms.TextBox edtGateway;
        private System.Windows.Forms.TextBox edtIP;
        private System.Windows.Forms.TextBox edtName;
        private System.Windows.Forms.TextBox edtSubnetMask;
        private System.Windows.Forms.GroupBox gbDNSSet;
        private System.Windows.Forms.GroupBox gbIPSet;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.RadioButton rbAutoDNS;
        private System.Windows.Forms.RadioButton rbAutoIp;
        private System.Windows.Forms.RadioButton rbSetDNS;
        private System.Windows.Forms.RadioButton rbSetIp;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.RadioButton proxy_enable;
        private System.Windows.Forms.RadioButton proxy_disable;
        private System.Windows.Forms.GroupBox proxy_box;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox ed_proxy_port;
        private System.Windows.Forms.TextBox ed_proxy_ip;
        private System.Windows.Forms.TabPage tabPage1;

        /// <summary>
        /// Used to list adapters for the combo box and, in button1_Click, to read the selected
        /// adapter's settings.
        /// </summary>
        private readonly IPSwitcher _ipSwitcher=new IPSwitcher();

        public frmAddIP()
        {
            InitializeComponent();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Setting DialogResult on a modal form closes it; Escape reaches here too because
            // btnCancel is the CancelButton.
            DialogResult = DialogResult.Cancel;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Enter presses OK while a field keeps the focus; taking it here runs the field's Leave
            // check, which gives the focus back when the address is bad.
            btnOK.Focus();
            // If a Leave check found a bad address and took the focus back, btnOK is not focused,
            // so the dialog stays open.
            if (btnOK.Focused)
            {
                DialogResult = DialogResult.OK;
            }
        }


        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void edtIP_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Shared KeyPress handler for the IP, mask, gateway and DNS boxes: any key other than
            // a digit, a dot or backspace is swallowed by setting Handled.
            e.Handled = !System.Text.RegularExpressions.Regex.IsMatch(e.KeyChar.ToString(), "[0-9\\.\b]");
            //只能输入数据
        }

        /// <summary>
        /// IP LOST FOCUS
        /// </summary>
        private void edtIP_Leave(object sender, EventArgs e)
        {
            // Shared by edtIP, edtGateway, edtDns1 and edtDns2, so the sender identifies the box;
            // an empty box is not checked.
            var edtAddress = (TextBox)sender;
                        if (edtAddress.Text != string.Empty)
                        {//检查是不是 IP 地址
                            // On a bad address the box gets the focus back with its text selected,
                            // which also makes btnOK_Click keep the dialog open.
                            if (!IPSwitcher.IsIP(edtAddress.Text))
                            {
                                MessageBox.Show(@"请输入合法的 IP 地址！", @"提示",
                                                MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                edtAddress.Focus();
                                edtAddress.SelectAll();
                            }
                            else if (edtAddress.Name == "edtIP")
                            {
                                var i =
                                    int.Parse(edtAddress.Text.Split(new[] {'.'})[0]);
                                if (i >= 1 && i <= 126)
                                {
                                    edtSubnetMask.Text = @"255.0.0.0";
                                }
                                if (i >= 127 && i <= 191)
                                {
                                    edtSubnetMask.Text = @"255.255.0.0";
                                }
                                if (i >= 192 && i <= 223)
                                {
                                    edtSubnetMask.Text = @"255.255.255.0";
                                }
                            }
            }
            
        }

       

        /// <summary>
        /// 取子网掩码
        /// </summary>
        private void edtSubnetMask_Leave(object sender, EventArgs e)
        {
                        if (edtSubnetMask.Text != string.Empty)
                        {//检查是不是 IP 地址
                                System.Text.RegularExpressions.Regex regex =
                                                    new System.Text.RegularExpressions.Regex(@"^(25[0-5]|2[0-4]\d|1\d\d|\d\d|\d)\.(25[0-5]|2[0-4]\d|1\d\d|\d\d|\d)\.(25[0-5]|2[0-4]\d|1\d\d|\d\d|\d)\.(25[0-5]|2[0-4]\d|1\d\d|\d\d|\d)$", System.Text.RegularExpressions.RegexOptions.Compiled);
                                var m = regex.Match(edtSubnetMask.Text);
                                    if (!m.Success)
                                {
                                        MessageBox.Show(@"请输入合法的 IP 地址！", @"提示",
                                                        MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                        edtSubnetMask.Focus();
                                        edtSubnetMask.SelectAll();
                                }

            }
        }

        /// <summary>
        /// The IP, DNS and proxy groups start disabled while their automatic or no-proxy radio
        /// buttons start checked, so the Enabled state matches the defaults before any handler
        /// runs; AcceptButton makes Enter run btnOK_Click.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmAddIP));
            this.label1 = new System.Windows.Forms.Label();
            this.edtIP = new System.Windows.Forms.TextBox();
            this.edtSubnetMask = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.edtGateway = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.gbIPSet = new System.Windows.Forms.GroupBox();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.panel2 = new System.Windows.Forms.Panel();
            this.rbSetDNS = new System.Windows.Forms.RadioButton();
            this.rbAutoDNS = new System.Windows.Forms.RadioButton();
            this.gbDNSSet = new System.Windows.Forms.GroupBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.edtDns2 = new System.Windows.Forms.TextBox();
            this.edtDns1 = new System.Windows.Forms.TextBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.rbSetIp = new System.Windows.Forms.RadioButton();
            this.rbAutoIp = new System.Windows.Forms.RadioButton();
            this.label7 = new System.Windows.Forms.Label();
            this.edtName = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.cbNetCards = new System.Windows.Forms.ComboBox();
            this.button1 = new System.Windows.Forms.Button();
            this.proxy_box = new System.Windows.Forms.GroupBox();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.ed_proxy_port = new System.Windows.Forms.TextBox();
            this.ed_proxy_ip = new System.Windows.Forms.TextBox();
            this.panel3 = new System.Windows.Forms.Panel();
            this.proxy_enable = new System.Windows.Forms.RadioButton();
            this.proxy_disable = new System.Windows.Forms.RadioButton();
            this.gbIPSet.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.gbDNSSet.SuspendLayout();
            this.panel1.SuspendLayout();
            this.proxy_box.SuspendLayout();
            this.panel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(17, 22);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(71, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "IP 地址(&I):";
            // 
            // edtIP
            // 
            this.edtIP.CausesValidation = false;
            this.edtIP.Location = new System.Drawing.Point(185, 19);
            this.edtIP.MaxLength = 15;
            this.edtIP.Name = "edtIP";
            this.edtIP.Size = new System.Drawing.Size(120, 21);
            this.edtIP.TabIndex = 0;
            this.edtIP.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.edtIP.Leave += new System.EventHandler(this.edtIP_Leave);
            this.edtIP.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.edtIP_KeyPress);
            // 
            // edtSubnetMask
            // 
            this.edtSubnetMask.Location = new System.Drawing.Point(185, 47);
            this.edtSubnetMask.Name = "edtSubnetMask";
            this.edtSubnetMask.Size = new System.Drawing.Size(120, 21);
            this.edtSubnetMask.TabIndex = 1;
            this.edtSubnetMask.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.edtSubnetMask.Leave += new System.EventHandler(this.edtSubnetMask_Leave);
            this.edtSubnetMask.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.edtIP_KeyPress);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(17, 50);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(77, 12);
            this.label2.TabIndex = 2;
            this.label2.Text = "子网掩码(&U):";
            // 
            // edtGateway
            // 
            this.edtGateway.Location = new System.Drawing.Point(185, 75);
            this.edtGateway.Name = "edtGateway";
            this.edtGateway.Size = new System.Drawing.Size(120, 21);
            this.edtGateway.TabIndex = 2;
            this.edtGateway.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.edtGateway.Leave += new System.EventHandler(this.edtIP_Leave);
            this.edtGateway.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.edtIP_KeyPress);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(17, 78);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(77, 12);
            this.label3.TabIndex = 4;
            this.label3.Text = "默认网关(&D):";
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(256, 466);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(61, 23);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "确定";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(330, 466);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(61, 23);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // gbIPSet
            // 
            this.gbIPSet.Controls.Add(this.label2);
            this.gbIPSet.Controls.Add(this.label1);
            this.gbIPSet.Controls.Add(this.edtGateway);
            this.gbIPSet.Controls.Add(this.label3);
            this.gbIPSet.Controls.Add(this.edtSubnetMask);
            this.gbIPSet.Controls.Add(this.edtIP);
            this.gbIPSet.Enabled = false;
            this.gbIPSet.Location = new System.Drawing.Point(14, 91);
            this.gbIPSet.Name = "gbIPSet";
            this.gbIPSet.Size = new System.Drawing.Size(348, 104);
            this.gbIPSet.TabIndex = 2;
            this.gbIPSet.TabStop = false;
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Location = new System.Drawing.Point(6, 6);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(385, 454);
            this.tabControl1.TabIndex = 0;
            this.tabControl1.TabStop = false;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.panel3);
            this.tabPage1.Controls.Add(this.proxy_box);
            this.tabPage1.Controls.Add(this.panel2);
            this.tabPage1.Controls.Add(this.gbDNSSet);
            this.tabPage1.Controls.Add(this.panel1);
            this.tabPage1.Controls.Add(this.gbIPSet);
            this.tabPage1.Controls.Add(this.label7);
            this.tabPage1.Controls.Add(this.edtName);
            this.tabPage1.Controls.Add(this.label6);
            this.tabPage1.Controls.Add(this.cbNetCards);
            this.tabPage1.Location = new System.Drawing.Point(4, 21);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(377, 429);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "常规";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // panel2
            // 
            this.panel2.AutoSize = true;
            this.panel2.Controls.Add(this.rbSetDNS);
            this.panel2.Controls.Add(this.rbAutoDNS);
            this.panel2.Location = new System.Drawing.Point(14, 209);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(203, 44);
            this.panel2.TabIndex = 3;
            // 
            // rbSetDNS
            // 
            this.rbSetDNS.AutoSize = true;
            this.rbSetDNS.Location = new System.Drawing.Point(3, 25);
            this.rbSetDNS.Name = "rbSetDNS";
            this.rbSetDNS.Size = new System.Drawing.Size(197, 16);
            this.rbSetDNS.TabIndex = 1;
            this.rbSetDNS.Text = "使用下面的 DNS 服务器地址(&E):";
            this.rbSetDNS.UseVisualStyleBackColor = false;
            this.rbSetDNS.CheckedChanged += new System.EventHandler(this.rbSetDNS_CheckedChanged);
            // 
            // rbAutoDNS
            // 
            this.rbAutoDNS.AutoSize = true;
            this.rbAutoDNS.Checked = true;
            this.rbAutoDNS.Location = new System.Drawing.Point(3, 3);
            this.rbAutoDNS.Name = "rbAutoDNS";
            this.rbAutoDNS.Size = new System.Drawing.Size(185, 16);
            this.rbAutoDNS.TabIndex = 0;
            this.rbAutoDNS.TabStop = true;
            this.rbAutoDNS.Text = "自动获取 DNS 服务器地址(&B):";
            this.rbAutoDNS.UseVisualStyleBackColor = false;
            this.rbAutoDNS.CheckedChanged += new System.EventHandler(this.rbAutoDNS_CheckedChanged);
            // 
            // gbDNSSet
            // 
            this.gbDNSSet.Controls.Add(this.label4);
            this.gbDNSSet.Controls.Add(this.label5);
            this.gbDNSSet.Controls.Add(this.edtDns2);
            this.gbDNSSet.Controls.Add(this.edtDns1);
            this.gbDNSSet.Enabled = false;
            this.gbDNSSet.Location = new System.Drawing.Point(14, 236);
            this.gbDNSSet.Name = "gbDNSSet";
            this.gbDNSSet.Size = new System.Drawing.Size(348, 80);
            this.gbDNSSet.TabIndex = 4;
            this.gbDNSSet.TabStop = false;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(17, 50);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(119, 12);
            this.label4.TabIndex = 2;
            this.label4.Text = "备选 DNS 服务器(&A):";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(17, 22);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(119, 12);
            this.label5.TabIndex = 0;
            this.label5.Text = "首选 DNS 服务器(&P):";
            // 
            // edtDns2
            // 
            this.edtDns2.Location = new System.Drawing.Point(185, 47);
            this.edtDns2.Name = "edtDns2";
            this.edtDns2.Size = new System.Drawing.Size(120, 21);
            this.edtDns2.TabIndex = 1;
            this.edtDns2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.edtDns2.Leave += new System.EventHandler(this.edtIP_Leave);
            this.edtDns2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.edtIP_KeyPress);
            // 
            // edtDns1
            // 
            this.edtDns1.Location = new System.Drawing.Point(185, 19);
            this.edtDns1.Name = "edtDns1";
            this.edtDns1.Size = new System.Drawing.Size(120, 21);
            this.edtDns1.TabIndex = 0;
            this.edtDns1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.edtDns1.Leave += new System.EventHandler(this.edtIP_Leave);
            this.edtDns1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.edtIP_KeyPress);
            // 
            // panel1
            // 
            this.panel1.AutoSize = true;
            this.panel1.Controls.Add(this.rbSetIp);
            this.panel1.Controls.Add(this.rbAutoIp);
            this.panel1.Location = new System.Drawing.Point(23, 66);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(161, 44);
            this.panel1.TabIndex = 1;
            // 
            // rbSetIp
            // 
            this.rbSetIp.AutoSize = true;
            this.rbSetIp.Location = new System.Drawing.Point(3, 25);
            this.rbSetIp.Name = "rbSetIp";
            this.rbSetIp.Size = new System.Drawing.Size(155, 16);
            this.rbSetIp.TabIndex = 1;
            this.rbSetIp.Text = "使用下面的 IP 地址(&S):";
            this.rbSetIp.UseVisualStyleBackColor = false;
            // 
            // rbAutoIp
            // 
            this.rbAutoIp.AutoSize = true;
            this.rbAutoIp.Checked = true;
            this.rbAutoIp.Location = new System.Drawing.Point(3, 3);
            this.rbAutoIp.Name = "rbAutoIp";
            this.rbAutoIp.Size = new System.Drawing.Size(143, 16);
            this.rbAutoIp.TabIndex = 0;
            this.rbAutoIp.TabStop = true;
            this.rbAutoIp.Text = "自动获取 IP 地址(&O):";
            this.rbAutoIp.UseVisualStyleBackColor = false;
            this.rbAutoIp.CheckedChanged += new System.EventHandler(this.rbAutoIp_CheckedChanged);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(18, 15);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(53, 12);
            this.label7.TabIndex = 15;
            this.label7.Text = "名称(&N):";
            // 
            // edtName
            // 
            this.edtName.Location = new System.Drawing.Point(79, 12);
            this.edtName.Name = "edtName";
            this.edtName.Size = new System.Drawing.Size(272, 21);
            this.edtName.TabIndex = 0;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(20, 42);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(53, 12);
            this.label6.TabIndex = 11;
            this.label6.Text = "网卡(&K):";
            // 
            // cbNetCards
            // 
            this.cbNetCards.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbNetCards.FormattingEnabled = true;
            this.cbNetCards.Location = new System.Drawing.Point(79, 39);
            this.cbNetCards.Name = "cbNetCards";
            this.cbNetCards.Size = new System.Drawing.Size(272, 20);
            this.cbNetCards.TabIndex = 0;
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(182, 466);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(61, 23);
            this.button1.TabIndex = 16;
            this.button1.Text = "提取";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // proxy_box
            // 
            this.proxy_box.Controls.Add(this.label8);
            this.proxy_box.Controls.Add(this.label9);
            this.proxy_box.Controls.Add(this.ed_proxy_port);
            this.proxy_box.Controls.Add(this.ed_proxy_ip);
            this.proxy_box.Enabled = false;
            this.proxy_box.Location = new System.Drawing.Point(14, 344);
            this.proxy_box.Name = "proxy_box";
            this.proxy_box.Size = new System.Drawing.Size(348, 80);
            this.proxy_box.TabIndex = 18;
            this.proxy_box.TabStop = false;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(17, 50);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(77, 12);
            this.label8.TabIndex = 2;
            this.label8.Text = "代理端口号：";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(17, 22);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(89, 12);
            this.label9.TabIndex = 0;
            this.label9.Text = "代理服务器(&P):";
            // 
            // ed_proxy_port
            // 
            this.ed_proxy_port.Location = new System.Drawing.Point(185, 47);
            this.ed_proxy_port.Name = "ed_proxy_port";
            this.ed_proxy_port.Size = new System.Drawing.Size(120, 21);
            this.ed_proxy_port.TabIndex = 1;
            this.ed_proxy_port.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // ed_proxy_ip
            // 
            this.ed_proxy_ip.Location = new System.Drawing.Point(185, 19);
            this.ed_proxy_ip.Name = "ed_proxy_ip";
            this.ed_proxy_ip.Size = new System.Drawing.Size(120, 21);
            this.ed_proxy_ip.TabIndex = 0;
            this.ed_proxy_ip.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // panel3
            // 
            this.panel3.AutoSize = true;
            this.panel3.Controls.Add(this.proxy_enable);
            this.panel3.Controls.Add(this.proxy_disable);
            this.panel3.Location = new System.Drawing.Point(14, 319);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(203, 44);
            this.panel3.TabIndex = 19;
            // 
            // proxy_enable
            // 
            this.proxy_enable.AutoSize = true;
            this.proxy_enable.Location = new System.Drawing.Point(3, 25);
            this.proxy_enable.Name = "proxy_enable";
            this.proxy_enable.Size = new System.Drawing.Size(191, 16);
            this.proxy_enable.TabIndex = 1;
            this.proxy_enable.Text = "使用下面的代理服务器地址(&E):";
            this.proxy_enable.UseVisualStyleBackColor = false;
            // 
            // proxy_disable
            // 
            this.proxy_disable.AutoSize = true;
            this.proxy_disable.Checked = true;
            this.proxy_disable.Location = new System.Drawing.Point(3, 3);
            this.proxy_disable.Name = "proxy_disable";
            this.proxy_disable.Size = new System.Drawing.Size(125, 16);
            this.proxy_disable.TabIndex = 0;
            this.proxy_disable.TabStop = true;
            this.proxy_disable.Text = "不使用代理服务器:";
            this.proxy_disable.UseVisualStyleBackColor = false;
            this.proxy_disable.CheckedChanged += new System.EventHandler(this.proxy_disable_CheckedChanged);
            // 
            // frmAddIP
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(397, 496);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmAddIP";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "属性";
            this.gbIPSet.ResumeLayout(false);
            this.gbIPSet.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.gbDNSSet.ResumeLayout(false);
            this.gbDNSSet.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.proxy_box.ResumeLayout(false);
            this.proxy_box.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.ResumeLayout(false);

        }


        private void rbAutoDNS_CheckedChanged(object sender, EventArgs e)
        {
            // Both DNS radio buttons share panel2, so checking rbSetDNS unchecks rbAutoDNS and
            // fires this handler as well.
            gbDNSSet.Enabled = !rbAutoDNS.Checked;

        }

        private void rbAutoIp_CheckedChanged(object sender, EventArgs e)
        {
            gbIPSet.Enabled = !rbAutoIp.Checked;
        }

        /// <summary>
        /// pro is replaced with a new Property after the dialog closes whatever the result, so on
        /// Cancel the caller receives an empty Property instead of the one passed in.
        /// </summary>
        public static DialogResult ShowfrmAddIP(bool isEdit, ref Property pro)
        {
            using (var form = new frmAddIP())
            {
                // The adapters are loaded first so IndexOf can find the saved name; a name not in
                // the list gives -1, which leaves no adapter selected.
                form.cbNetCards.Items.AddRange(form._ipSwitcher.GetNetCards());
                if (isEdit)
                {
                    form.edtName.Text = pro.Name;
                    form.cbNetCards.SelectedIndex = form.cbNetCards.Items.IndexOf(pro.NetcardName);
                    // Setting the radio buttons fires their CheckedChanged handlers, so the group
                    // boxes' Enabled state follows the loaded values.
                    form.rbAutoIp.Checked = pro.DHCPEnabled;
                    form.rbSetIp.Checked = !pro.DHCPEnabled;
                    // Editing requires at least one entry in Ip, SubnetMask and Gateway; only the
                    // first entry of each is shown and kept.
                    form.edtIP.Text = pro.Ip[0];
                    form.edtSubnetMask.Text = pro.SubnetMask[0];
                    form.edtGateway.Text = pro.Gateway[0];

                    form.rbAutoDNS.Checked = pro.AutoDNS;
                    form.rbSetDNS.Checked = !pro.AutoDNS;
                    // With manual DNS, Dns must hold at least two entries.
                    form.edtDns1.Text = pro.AutoDNS ? "" : pro.Dns[0];
                    form.edtDns2.Text = pro.AutoDNS ? "" : pro.Dns[1];

                    form.proxy_enable.Checked = pro.proxy_enable;
                    form.proxy_disable.Checked = !pro.proxy_enable;
                    form.ed_proxy_ip.Text = pro.proxy_ip;
                    form.ed_proxy_port.Text = pro.proxy_port;
                }

                var dr = form.ShowDialog();

                pro = new Property();
                if (dr == DialogResult.OK)
                {
                    pro.Name = form.edtName.Text;
                    pro.NetcardName = form.cbNetCards.Text;
                    pro.DHCPEnabled = form.rbAutoIp.Checked;
                    // Each list gets exactly one value from its box, even when DHCP is chosen, and
                    // Dns always gets two entries, either of which may be an empty string.
                    pro.Ip.AddRange(new[] { form.edtIP.Text });
                    pro.SubnetMask.AddRange(new[] { form.edtSubnetMask.Text });
                    pro.Gateway.AddRange(new[] { form.edtGateway.Text });
                    pro.AutoDNS = form.rbAutoDNS.Checked;
                    pro.Dns.AddRange(new[] { form.edtDns1.Text, form.edtDns2.Text });

                    pro.proxy_enable = form.proxy_enable.Checked;
                    pro.proxy_ip = form.ed_proxy_ip.Text;
                    pro.proxy_port = form.ed_proxy_port.Text;
                }

                return dr;
            }
        }

        private void button1_Click(object sender, EventArgs e)
        {
            // Called before GetProperty so the adapter's settings are read afresh.
            _ipSwitcher.ReManagementClass();
            if (cbNetCards.SelectedItem != null)
            {
                var pro = _ipSwitcher.GetProperty(cbNetCards.SelectedItem.ToString());
                // Switching both options to manual enables the IP and DNS groups that the next
                // lines fill.
                rbSetIp.Checked = true;
                rbSetDNS.Checked = true;
                edtIP.Text = pro.Ip[0];
                edtSubnetMask.Text = pro.SubnetMask[0];
                edtGateway.Text = pro.Gateway[0];
                edtDns1.Text = pro.Dns[0];
                edtDns2.Text = pro.Dns[1];
            }
            else
            {
                // Without an adapter selection nothing on the form is changed.
                MessageBox.Show("请先选择网卡!");
                return;
            }
        }

        /// <summary>
        /// Does nothing; the DNS group is enabled or disabled from rbAutoDNS_CheckedChanged.
        /// </summary>
        private void rbSetDNS_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void proxy_disable_CheckedChanged(object sender, EventArgs e)
        {
            // The proxy fields can be edited only while proxy_enable, the other button in panel3,
            // is checked.
            proxy_box.Enabled = !proxy_disable.Checked;
        }
    }
}
