/*
 * Collects the settings of one site (edit mode) or a batch of sites (add mode) on tabbed pages and
 * returns them as Site objects. The constructor's isadd picks the visible page. The parent then
 * calls init, which fills the combo boxes from Sites, Kws, Aimodels and DllHelper; in edit mode
 * init and the loaders read the stored site, so Site must be assigned first. Reading AddSiteList
 * or Site rebuilds objects from the controls, and every batch entry shares the publish, AI and
 * picture settings. The test-post button works on a worker thread and reaches the controls only
 * through Invoke.
 */
using App.Db;
using App.Models;
using App.Tools;
using Krypton.Navigator;
using Krypton.Toolkit;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Windows.Forms;

namespace App
{
    public partial class UserControl1 : UserControl
    {
        
        /// <summary>
        /// Combo item for a publish module. DisplayMember "Name" makes the combo show Name, and
        /// Intro feeds the description box when the selection changes.
        /// </summary>
        public class PostdllItemObject
        {
            public string Name { get; set; }
            public string Intro { get; set; }
            public string Path { get; set; }
        }

        /// <summary>
        /// Combo item for a keyword group; the getters read Id back from SelectedItem.
        /// </summary>
        public class KwgroupItemObject
        {
            public string Name { get; set; }
            public int Id { get; set; }
        }

        /// <summary>
        /// Combo item for a site group, used by both comboSitegroup and comboSitegroup_add.
        /// </summary>
        public class SitegroupItemObject
        {
            public string Name { get; set; }
            public int Id { get; set; }
        }

        /// <summary>
        /// Combo item for an AI model. Samples travels with the item so the samples dialog can be
        /// opened without another lookup.
        /// </summary>
        public class AiItemObject
        {
            public string Name { get; set; }
            public int Id { get; set; }
            public string Samples { get; set; }
        }

        /// <summary>
        /// Refilled by loadPostdll each time the module list is reloaded.
        /// </summary>
        private List<PostDll> postdlllist = new List<PostDll>();
        /// <summary>
        /// Rebuilt from scratch on every read of AddSiteList.
        /// </summary>
        private List<Site> addsiteList;

        /// <summary>
        /// 返回一个对象用于添加
        /// </summary>
        public List<Site> AddSiteList
        {
            get
            {
                // Every read parses the text box again, so two reads in a row give two separate
                // lists.
                addsiteList = new List<Site>();


                foreach (string item in txtsiteinfo_add.Lines)
                {
                    Site site = new Site();
                    try
                    {
                        // Blank lines are skipped and do not count as errors.
                        if (item == "")
                        {
                            continue;
                        }
                        List<string> tmp = StrHelper.SplitTxt(item, "----");
                        if (tmp.Count < 3)
                        {
                            continue;
                        }
                        Uri uri = new Uri(tmp[0]);
                        site.name = uri.Host;
                        site.adminpw = tmp[2];
                        site.adminurl = tmp[0];
                        site.adminuser = tmp[1];
                        // With nothing selected in a combo, the cast yields null and the member
                        // access throws, which ends the same way.
                        site.postdll = ((PostdllItemObject)comboPostdll.SelectedItem).Name;
                        site.columnids = txtColumn.Text;
                        site.kwgroup_id = ((KwgroupItemObject)comboKwgroup.SelectedItem).Id;
                        site.ismakehtml = checkHtml.Checked ? 1 : 0;
                        site.encoding = comEncoding_add.Text;
                        // A non-numeric count, picture count or post delay makes Parse throw,
                        // which also ends up as 请填写完整.
                        site.count = Int32.Parse(txtcount.Text);
                        site.aimodel_id = ((AiItemObject)comboai.SelectedItem).Id;
                        site.group_id = ((SitegroupItemObject)comboSitegroup_add.SelectedItem).Id;
                        // The extra config comes from DllHelper.getExtConfig for the selected
                        // module. An empty result is rejected just below.
                        site.ext = DllHelper.getExtConfig(((PostdllItemObject)comboPostdll.SelectedItem).Name);
                        site.pictype = combopictype.Text;
                        site.piccount = int.Parse(txtpiccount.Text);
                        site.replacerule = txtreplacerule.Text;
                        site.postdelay = int.Parse(txtpostdelay.Text);
                        site.assigntype = comboassigntype.Text;
                        site.allowkwrepeat = checkallowkwrepeat.Checked ? 1 : 0;
                        // The catch below replaces this message with 请填写完整, so the caller sees
                        // only that text.
                        if (site.ext == "")
                        {
                            throw new System.Exception("请正确填写接口配置");
                        }
                        // A line is added only after every step succeeds. A failure on any line
                        // throws out of the getter, and no partial list is returned.
                        addsiteList.Add(site);
                    }
                    catch (Exception)
                    {
                        throw new System.Exception("请填写完整");
                    }
                }
                // An empty or all-blank text box yields an empty list, which the test-post handler
                // checks for.
                return addsiteList;
            }
        }

        private Site site;

        public Site Site
        {
            get
            {
                try
                {
                    // Values are written into the stored site object before any check runs, so
                    // after a throw that object already holds the new form values.
                    site.name = txtsitename.Text;
                    site.adminpw = txtadminpw.Text;
                    site.adminurl = txtadminpath.Text;
                    site.adminuser = txtadminuser.Text;
                    site.postdll = ((PostdllItemObject)comboPostdll.SelectedItem).Name;
                    site.columnids = txtColumn.Text;
                    site.kwgroup_id = ((KwgroupItemObject)comboKwgroup.SelectedItem).Id;
                    site.ismakehtml = checkHtml.Checked ? 1 : 0;
                    // Edit mode reads comEncoding; the batch path reads comEncoding_add.
                    site.encoding = comEncoding.Text;
                    site.count = Int32.Parse(txtcount.Text);
                    site.aimodel_id = ((AiItemObject)comboai.SelectedItem).Id;
                    site.group_id = ((SitegroupItemObject)comboSitegroup.SelectedItem).Id;
                    site.ext = DllHelper.getExtConfig(((PostdllItemObject)comboPostdll.SelectedItem).Name);
                    site.assigntype = comboassigntype.Text;
                    site.pictype = combopictype.Text;
                    site.piccount = int.Parse(txtpiccount.Text);
                    site.replacerule = txtreplacerule.Text;
                    site.postdelay = int.Parse(txtpostdelay.Text);
                    site.allowkwrepeat = checkallowkwrepeat.Checked ? 1 : 0;
                    if (site.ext == "")
                    {
                        throw new System.Exception("请正确填写接口配置");
                    }
                    // The checks run in order (config, name, admin URL), and the first failing one
                    // decides the message.
                    if (site.name == "")
                    {
                        throw new System.Exception("必须填写名称");
                    }
                    if (site.adminurl == "")
                    {
                        throw new System.Exception("必须填写后台路径");
                    }

                    return site;
                }
                catch (Exception ex)
                {
                    // The three checks above throw a plain Exception and their own message reaches
                    // the caller; a failed read of the form shows as 请填写完整.
                    throw new System.Exception(ex.GetType() == typeof(Exception) ? ex.Message : "请填写完整");
                }
            }
            set
            {
                // The getter later writes into this same object, so the caller's instance is
                // updated in place.
                site = value;
                txtsitename.Text = site.name;
                txtadminpath.Text = site.adminurl;
                txtadminuser.Text = site.adminuser;
                txtadminpw.Text = site.adminpw;
                comboPostdll.Text = site.postdll;
                txtColumn.Text = site.columnids;
                comboKwgroup.SelectedItem = site.kwgroup_name;
                // Any value above zero shows as checked, which matches the 1/0 the getters write.
                checkHtml.Checked = site.ismakehtml > 0;
                comEncoding.Text = site.encoding;
                txtcount.Text = site.count.ToString();
                // Shows the model by its namewithpoint text, the same string loadaitype uses as
                // the item name.
                comboai.Text = Aimodels.GetModel(site.aimodel_id).namewithpoint;
                comboSitegroup.Text = site.sitegroup().name;
                txtext.Text = site.ext;
                combopictype.Text = site.pictype;
                txtpiccount.Text = site.piccount.ToString();
                txtreplacerule.Text = site.replacerule;
                txtpostdelay.Text = site.postdelay.ToString();
                comboassigntype.Text = site.assigntype.ToString();
                checkallowkwrepeat.Checked = site.allowkwrepeat > 0;
            }
        }
        //构造函数，isadd为true表示添加信息，false表示修改信息

        public UserControl1(bool isadd)
        {
            // isadd decides which page is visible: pageadd for batch entry, kryptonPage2 for a
            // single site.
            InitializeComponent();
            if (isadd)
            {
                this.kryptonPage2.Visible = false;
                this.pageadd.Visible = true;
                this.isadd = isadd;
            }
            else
            {
                this.kryptonPage2.Visible = true;
                this.pageadd.Visible = false;
                this.isadd = isadd;
            }

        }

        /// <summary>
        /// Wired to Load by the designer; setup happens in init, which the parent calls.
        /// </summary>
        private void UserControl1_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// 允许从父窗口初始化
        /// </summary>
        public void init()
        {
            // The module list loads first. Selecting a module triggers
            // comboPostdll_SelectedIndexChanged, which builds the extra settings panel.
            loadPostdll();
            loadkwgroup();
            // Only the group combo of the current mode is filled.
            loadsitegroup(isadd? comboSitegroup_add:comboSitegroup);
            loadaitype();
            // SelectedIndex 0 relies on the items the designer puts into these combos.
            comEncoding.SelectedIndex = 0;
            comEncoding_add.SelectedIndex = 0;
            combopictype.SelectedIndex = 0;
            comboassigntype.SelectedIndex = 0;
            // Pages are in designer order, so index 0 is pageadd and index 1 is kryptonPage2.
            kryptonNavigatorToolkit.SelectedIndex = isadd ? 0 : 1;
            if (isadd)
            {
                comEncoding.SelectedIndex = 0;
            }
            else
            {
                // Edit mode restores the encoding from the stored site, so site must be set before
                // init.
                comEncoding.Text = site.encoding;
            }
            
        }


        /// <summary>
        /// 加载站点分组
        /// </summary>
        private void loadsitegroup(KryptonComboBox box)
        {
            // Clearing first drops the items the designer added, leaving only real groups.
            List<Sitegroup> sitegroups = Sites.getSitegroups();
            box.Items.Clear();
            box.DisplayMember = "Name";
            box.ValueMember = "Id";
            foreach (var item in sitegroups)
            {
                box.Items.Add(new SitegroupItemObject() { Id = item.id, Name = item.name });
            }
            if (isadd)
            {
                // With no groups at all, setting index 0 throws ArgumentOutOfRangeException.
                box.SelectedIndex = 0;
            }
            else
            {
                // Edit mode selects the item whose displayed name matches the stored group name.
                box.Text = site.groupname;
            }
        }

        /// <summary>
        /// 加载模块
        /// </summary>

        private void loadPostdll()
        {
            this.comboPostdll.Items.Clear();
            // Replaces the cached module list with what DllHelper currently reports.
            postdlllist = DllHelper.getDlls();
            this.comboPostdll.DisplayMember = "Name";
            foreach (var item in postdlllist)
            {
                comboPostdll.Items.Add(new PostdllItemObject() { Name = item.name, Intro = item.intro, Path = item.path });
            }
            // With zero modules nothing is selected, and later casts of SelectedItem get null.
            if (comboPostdll.Items.Count > 0)
            {
                if (isadd)
                {
                    comboPostdll.SelectedIndex = 0;
                }
                else
                {
                    // Matching the stored module name selects that item, which fires the change
                    // handler and rebuilds the extra panel from site.ext.
                    comboPostdll.Text = site.postdll;
                }
            }
        }

        /// <summary>
        /// 加载关键词组
        /// </summary>
        private void loadkwgroup()
        {
            // Unlike loadPostdll, there is no empty check here, so index 0 throws when there are
            // no groups.
            List<Kwgroup> datas = Kws.getkwgroups();
            this.comboKwgroup.Items.Clear();
            this.comboKwgroup.DisplayMember = "Name";
            this.comboKwgroup.ValueMember = "Id";
            foreach (var item in datas)
            {
                comboKwgroup.Items.Add(new KwgroupItemObject() { Id = item.id, Name = item.name });
            }
            if (isadd)
            {
                comboKwgroup.SelectedIndex = 0;
            }
            else
            {
                comboKwgroup.Text = site.kwgroup_name;
            }
        }

        /// <summary>
        /// 加载AI模型
        /// </summary>
        private void loadaitype()
        {
            List<Aimodel> datas = Aimodels.GetModels();
            this.comboai.Items.Clear();
            this.comboai.DisplayMember = "Name";
            this.comboai.ValueMember = "Id";
            foreach (var item in datas)
            {
                // The name uses namewithpoint so edit mode and the Site setter can select the
                // model by that text.
                comboai.Items.Add(new AiItemObject() { Samples = item.samples, Id = item.id, Name = item.namewithpoint });
            }
            if (isadd)
            {
                comboai.SelectedIndex = 0;
            }
            else
            {
                comboai.Text = Aimodels.GetModel(site.aimodel_id).namewithpoint;
            }
            
        }


        private void comboPostdll_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Shows the module's intro text in the read-only description box.
            kryptonTextBox1.Text = ((PostdllItemObject)comboPostdll.SelectedItem).Intro;

            try
            {
                //加载附加控件
                panel1.Controls.Clear();
                // Add mode passes an empty config, so the module control starts from its own
                // defaults; edit mode passes the stored config.
                string exts = isadd ? "" : site.ext;
                var ctr = DllHelper.getExtControl(exts, ((PostdllItemObject)comboPostdll.SelectedItem).Name);
                // A null result means the module has no extra settings, and a label says so
                // instead.
                if (ctr == null)
                {
                    Label label = new Label();
                    label.Width = 300;
                    label.Top = 5;
                    label.Left = 5;
                    label.Text = "此接口没有附加设置项";
                    panel1.Controls.Add(label);

                    return;
                }
                panel1.Controls.Add(ctr);
            }
            catch (Exception ex)
            {
                // Errors are shown to the user, not thrown, so a failing module does not stop the
                // combo from changing.
                KryptonMessageBox.Show(ex.Message, "错误", MessageBoxButtons.OK, KryptonMessageBoxIcon.Error);
            }


        }


        private void kryptonLinkLabel5_LinkClicked(object sender, EventArgs e)
        {
            // Opens a dialog with the sample text of the selected AI model.
            new ShowAiSamples(((AiItemObject)comboai.SelectedItem).Samples).ShowDialog();
        }

        private void kryptonLinkLabel2_LinkClicked(object sender, EventArgs e)
        {
            Site columnsite;
            try
            {
                if (isadd)
                {
                    // In add mode the first parsed site line is used. An empty list makes the
                    // index throw ArgumentOutOfRangeException, which is caught below.
                    columnsite = AddSiteList[0];
                }
                else
                {
                    // Edit mode passes the current form values, read through the Site getter.
                    columnsite = Site;
                }
                var dlg = new GetSiteColumn(columnsite);
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    List<String> ids = dlg.ids;
                    // Example: ids "3" and "7" become "3,7", the comma list that txtColumn
                    // expects.
                    this.txtColumn.Text = String.Join(",", ids);
                }
            }
            catch (Exception ex)
            {
                // No site line to index gives 请先填写站点信息; any other failure shows its own text.
                KryptonMessageBox.Show(ex is ArgumentOutOfRangeException ? "请先填写站点信息" : ex.Message, "错误", MessageBoxButtons.OK, KryptonMessageBoxIcon.Error);
                return;
            }
        }

        private void kryptonLinkLabel3_LinkClicked(object sender, EventArgs e)
        {
            // Reloads modules and resets the selection the same way init does.
            this.loadPostdll();
        }

        private void kryptonButton1_Click(object sender, EventArgs e)
        {
            // Each click starts its own thread for the test post. The thread reads and changes
            // the form only through ui and Invoke, on the form's own thread.
            Thread thread = new Thread(() =>
            {
                // Disabled while the test runs, and restored in the finally block even after an
                // early return.
                ui(() =>
                {
                    kryptonButton1.Enabled = false;
                    kryptonButton1.Text = "测试发布中...";
                });
                try
                {
                    Site postsite;
                    if (isadd)
                    {
                        // AddSiteList reads controls, so it is read on the form's thread through
                        // Invoke.
                        if ((int)Invoke(new Func<int>(() => AddSiteList.Count)) <= 0)
                        {
                            ui(() => KryptonMessageBox.Show("请先填写站点信息", "错误", MessageBoxButtons.OK, KryptonMessageBoxIcon.Error));
                            return;
                        }
                        // Parses the text a second time to take the first site.
                        postsite = (Site)Invoke(new Func<Site>(() => AddSiteList[0]));
                    }
                    else
                    {
                        // This check reads the stored object. The Site getter below then reloads it
                        // from the form; what it throws is shown below.
                        if(site.adminurl == "")
                        {
                            ui(() => KryptonMessageBox.Show("请先填写站点信息", "错误", MessageBoxButtons.OK, KryptonMessageBoxIcon.Error));
                            return;
                        }
                        postsite = (Site)Invoke(new Func<Site>(() => Site));
                    }
                    // The test article and the site are serialized together into one JSON object
                    // with Article and Site properties.
                    Models.Article article = testArticle.getarticle();
                    string json = JsonConvert.SerializeObject(new { Article = article, Site = postsite });
                    // The post runs on this worker thread, and its returned text is shown to the
                    // user.
                    string postResult = DllHelper.post(postsite, json);

                    ui(() => KryptonMessageBox.Show(postResult, "返回", MessageBoxButtons.OK, KryptonMessageBoxIcon.Information));
                }
                catch (Exception ex)
                {
                    // Under Mono, Invoke hands on what the form's thread threw inside a
                    // TargetInvocationException.
                    string message = (ex is System.Reflection.TargetInvocationException ? ex.InnerException : ex).Message;
                    ui(() => KryptonMessageBox.Show(message, "错误", MessageBoxButtons.OK, KryptonMessageBoxIcon.Error));
                }
                finally
                {
                    ui(() =>
                    {
                        kryptonButton1.Enabled = true;
                        kryptonButton1.Text = "测试发布";
                    });
                }
            });
            thread.Start();
        }

        /// <summary>
        /// Runs action on the form's own thread. Once the form is closed there is nothing left to
        /// show, and the action is dropped.
        /// </summary>
        private void ui(Action action)
        {
            if (IsHandleCreated)
            {
                // Invoke blocks the worker thread until the action has finished on the form's
                // thread.
                Invoke(action);
            }
        }

        private void kryptonLinkLabel1_LinkClicked(object sender, EventArgs e)
        {
            // After the module manager closes with OK, the module list is reloaded so new modules
            // appear.
            if (new PostDllManager().ShowDialog() == DialogResult.OK)
            {
                loadPostdll();
            }
        }

        private void kryptonLinkLabel4_LinkClicked(object sender, EventArgs e)
        {
            // A group created in the dialog shows up after the reload; in add mode the first group
            // is selected again.
            if (new Addsitegroup(null).ShowDialog() == DialogResult.OK)
            {
                loadsitegroup(isadd ? comboSitegroup_add : comboSitegroup);
            }
        }
    }

    partial class UserControl1 : System.Windows.Forms.UserControl
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Set only in the constructor; init, the loaders and the handlers branch on it.
        /// </summary>
        public bool isadd;
        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes designer components only when called from Dispose, then lets the base class
            // free the rest.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.kryptonLinkLabel5 = new Krypton.Toolkit.KryptonLinkLabel();
            this.txtext = new Krypton.Toolkit.KryptonTextBox();
            this.kryptonLabel14 = new Krypton.Toolkit.KryptonLabel();
            this.label13 = new System.Windows.Forms.Label();
            this.comboai = new Krypton.Toolkit.KryptonComboBox();
            this.kryptonLabel13 = new Krypton.Toolkit.KryptonLabel();
            this.label12 = new System.Windows.Forms.Label();
            this.comboSitegroup = new Krypton.Toolkit.KryptonComboBox();
            this.kryptonLabel12 = new Krypton.Toolkit.KryptonLabel();
            this.label11 = new System.Windows.Forms.Label();
            this.txtcount = new Krypton.Toolkit.KryptonTextBox();
            this.kryptonLabel11 = new Krypton.Toolkit.KryptonLabel();
            this.kryptonLabel10 = new Krypton.Toolkit.KryptonLabel();
            this.label9 = new System.Windows.Forms.Label();
            this.comEncoding = new Krypton.Toolkit.KryptonComboBox();
            this.kryptonLabel9 = new Krypton.Toolkit.KryptonLabel();
            this.kryptonLinkLabel3 = new Krypton.Toolkit.KryptonLinkLabel();
            this.label6 = new System.Windows.Forms.Label();
            this.kryptonLinkLabel1 = new Krypton.Toolkit.KryptonLinkLabel();
            this.kryptonLabel6 = new Krypton.Toolkit.KryptonLabel();
            this.comboPostdll = new Krypton.Toolkit.KryptonComboBox();
            this.kryptonLinkLabel2 = new Krypton.Toolkit.KryptonLinkLabel();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.checkHtml = new Krypton.Toolkit.KryptonCheckBox();
            this.kryptonLabel8 = new Krypton.Toolkit.KryptonLabel();
            this.kryptonLabel7 = new Krypton.Toolkit.KryptonLabel();
            this.comboKwgroup = new Krypton.Toolkit.KryptonComboBox();
            this.txtColumn = new Krypton.Toolkit.KryptonTextBox();
            this.kryptonLabel5 = new Krypton.Toolkit.KryptonLabel();
            this.txtadminpw = new Krypton.Toolkit.KryptonTextBox();
            this.kryptonLabel4 = new Krypton.Toolkit.KryptonLabel();
            this.txtadminuser = new Krypton.Toolkit.KryptonTextBox();
            this.kryptonLabel3 = new Krypton.Toolkit.KryptonLabel();
            this.txtadminpath = new Krypton.Toolkit.KryptonTextBox();
            this.kryptonLabel2 = new Krypton.Toolkit.KryptonLabel();
            this.txtsitename = new Krypton.Toolkit.KryptonTextBox();
            this.kryptonLabel1 = new Krypton.Toolkit.KryptonLabel();
            this.kryptonNavigatorToolkit = new Krypton.Navigator.KryptonNavigator();
            this.pageadd = new Krypton.Navigator.KryptonPage();
            this.kryptonLinkLabel4 = new Krypton.Toolkit.KryptonLinkLabel();
            this.kryptonLabel23 = new Krypton.Toolkit.KryptonLabel();
            this.txtsiteinfo_add = new Krypton.Toolkit.KryptonTextBox();
            this.label23 = new System.Windows.Forms.Label();
            this.comboSitegroup_add = new Krypton.Toolkit.KryptonComboBox();
            this.comEncoding_add = new Krypton.Toolkit.KryptonComboBox();
            this.kryptonLabel18 = new Krypton.Toolkit.KryptonLabel();
            this.label17 = new System.Windows.Forms.Label();
            this.kryptonLabel22 = new Krypton.Toolkit.KryptonLabel();
            this.kryptonPage2 = new Krypton.Navigator.KryptonPage();
            this.kryptonPage1 = new Krypton.Navigator.KryptonPage();
            this.label20 = new System.Windows.Forms.Label();
            this.checkallowkwrepeat = new Krypton.Toolkit.KryptonCheckBox();
            this.kryptonLabel19 = new Krypton.Toolkit.KryptonLabel();
            this.label7 = new System.Windows.Forms.Label();
            this.page3 = new Krypton.Navigator.KryptonPage();
            this.panel2 = new System.Windows.Forms.Panel();
            this.comboassigntype = new Krypton.Toolkit.KryptonComboBox();
            this.label8 = new System.Windows.Forms.Label();
            this.kryptonLabel21 = new Krypton.Toolkit.KryptonLabel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.kryptonTextBox1 = new Krypton.Toolkit.KryptonTextBox();
            this.kryptonButton1 = new Krypton.Toolkit.KryptonButton();
            this.label21 = new System.Windows.Forms.Label();
            this.kryptonLabel20 = new Krypton.Toolkit.KryptonLabel();
            this.txtpostdelay = new Krypton.Toolkit.KryptonTextBox();
            this.kryptonPage4 = new Krypton.Navigator.KryptonPage();
            this.kryptonLabel17 = new Krypton.Toolkit.KryptonLabel();
            this.txtpiccount = new Krypton.Toolkit.KryptonTextBox();
            this.label19 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.txtreplacerule = new Krypton.Toolkit.KryptonTextBox();
            this.kryptonLabel16 = new Krypton.Toolkit.KryptonLabel();
            this.kryptonLabel15 = new Krypton.Toolkit.KryptonLabel();
            this.label15 = new System.Windows.Forms.Label();
            this.combopictype = new Krypton.Toolkit.KryptonComboBox();
            ((System.ComponentModel.ISupportInitialize)(this.comboai)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboSitegroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comEncoding)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboPostdll)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboKwgroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonNavigatorToolkit)).BeginInit();
            this.kryptonNavigatorToolkit.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pageadd)).BeginInit();
            this.pageadd.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comboSitegroup_add)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comEncoding_add)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPage2)).BeginInit();
            this.kryptonPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPage1)).BeginInit();
            this.kryptonPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.page3)).BeginInit();
            this.page3.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comboassigntype)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPage4)).BeginInit();
            this.kryptonPage4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.combopictype)).BeginInit();
            this.SuspendLayout();
            // 
            // kryptonLinkLabel5
            // 
            this.kryptonLinkLabel5.Location = new System.Drawing.Point(602, 18);
            this.kryptonLinkLabel5.Name = "kryptonLinkLabel5";
            this.kryptonLinkLabel5.Size = new System.Drawing.Size(153, 20);
            this.kryptonLinkLabel5.TabIndex = 81;
            this.kryptonLinkLabel5.Values.Text = "查看所选类型的文章示例";
            this.kryptonLinkLabel5.LinkClicked += new System.EventHandler(this.kryptonLinkLabel5_LinkClicked);
            // 
            // txtext
            // 
            this.txtext.Location = new System.Drawing.Point(177, 13);
            this.txtext.Multiline = true;
            this.txtext.Name = "txtext";
            this.txtext.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtext.Size = new System.Drawing.Size(368, 158);
            this.txtext.TabIndex = 78;
            this.txtext.WordWrap = false;
            // 
            // kryptonLabel14
            // 
            this.kryptonLabel14.Location = new System.Drawing.Point(17, 75);
            this.kryptonLabel14.Name = "kryptonLabel14";
            this.kryptonLabel14.Size = new System.Drawing.Size(88, 20);
            this.kryptonLabel14.TabIndex = 77;
            this.kryptonLabel14.Values.Text = "发布接口设置";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.BackColor = System.Drawing.Color.Transparent;
            this.label13.ForeColor = System.Drawing.Color.Gray;
            this.label13.Location = new System.Drawing.Point(459, 22);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(137, 12);
            this.label13.TabIndex = 76;
            this.label13.Text = "AI生成和发布的行业类型";
            // 
            // comboai
            // 
            this.comboai.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.comboai.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboai.DropDownWidth = 273;
            this.comboai.IntegralHeight = false;
            this.comboai.Items.AddRange(new object[] {
            "自动",
            "UTF-8",
            "GBK"});
            this.comboai.Location = new System.Drawing.Point(180, 20);
            this.comboai.Name = "comboai";
            this.comboai.Size = new System.Drawing.Size(273, 21);
            this.comboai.StateCommon.ComboBox.Content.TextH = Krypton.Toolkit.PaletteRelativeAlign.Near;
            this.comboai.TabIndex = 75;
            // 
            // kryptonLabel13
            // 
            this.kryptonLabel13.Location = new System.Drawing.Point(17, 21);
            this.kryptonLabel13.Name = "kryptonLabel13";
            this.kryptonLabel13.Size = new System.Drawing.Size(74, 20);
            this.kryptonLabel13.TabIndex = 74;
            this.kryptonLabel13.Values.Text = "AI文章类型";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.BackColor = System.Drawing.Color.Transparent;
            this.label12.ForeColor = System.Drawing.Color.Gray;
            this.label12.Location = new System.Drawing.Point(376, 24);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(53, 12);
            this.label12.TabIndex = 73;
            this.label12.Text = "网站分组";
            // 
            // comboSitegroup
            // 
            this.comboSitegroup.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.comboSitegroup.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboSitegroup.DropDownWidth = 273;
            this.comboSitegroup.IntegralHeight = false;
            this.comboSitegroup.Items.AddRange(new object[] {
            "自动",
            "UTF-8",
            "GBK"});
            this.comboSitegroup.Location = new System.Drawing.Point(97, 19);
            this.comboSitegroup.Name = "comboSitegroup";
            this.comboSitegroup.Size = new System.Drawing.Size(273, 21);
            this.comboSitegroup.StateCommon.ComboBox.Content.TextH = Krypton.Toolkit.PaletteRelativeAlign.Near;
            this.comboSitegroup.TabIndex = 72;
            // 
            // kryptonLabel12
            // 
            this.kryptonLabel12.Location = new System.Drawing.Point(14, 20);
            this.kryptonLabel12.Name = "kryptonLabel12";
            this.kryptonLabel12.Size = new System.Drawing.Size(62, 20);
            this.kryptonLabel12.TabIndex = 71;
            this.kryptonLabel12.Values.Text = "网站分组";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.BackColor = System.Drawing.Color.Transparent;
            this.label11.ForeColor = System.Drawing.Color.Gray;
            this.label11.Location = new System.Drawing.Point(459, 61);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(287, 12);
            this.label11.TabIndex = 70;
            this.label11.Text = "每次发布的文章数量,将会随机分配发送到指定的栏目";
            // 
            // txtcount
            // 
            this.txtcount.Location = new System.Drawing.Point(180, 57);
            this.txtcount.Name = "txtcount";
            this.txtcount.Size = new System.Drawing.Size(273, 23);
            this.txtcount.TabIndex = 69;
            this.txtcount.Text = "5";
            // 
            // kryptonLabel11
            // 
            this.kryptonLabel11.Location = new System.Drawing.Point(17, 58);
            this.kryptonLabel11.Name = "kryptonLabel11";
            this.kryptonLabel11.Size = new System.Drawing.Size(62, 20);
            this.kryptonLabel11.TabIndex = 68;
            this.kryptonLabel11.Values.Text = "生成数量";
            // 
            // kryptonLabel10
            // 
            this.kryptonLabel10.Location = new System.Drawing.Point(789, 46);
            this.kryptonLabel10.Name = "kryptonLabel10";
            this.kryptonLabel10.Size = new System.Drawing.Size(88, 20);
            this.kryptonLabel10.TabIndex = 67;
            this.kryptonLabel10.Values.Text = "发布接口说明";
            this.kryptonLabel10.Visible = false;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.BackColor = System.Drawing.Color.Transparent;
            this.label9.ForeColor = System.Drawing.Color.Gray;
            this.label9.Location = new System.Drawing.Point(376, 281);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(131, 12);
            this.label9.TabIndex = 66;
            this.label9.Text = "网站编码 一般自动即可";
            // 
            // comEncoding
            // 
            this.comEncoding.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.comEncoding.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comEncoding.DropDownWidth = 273;
            this.comEncoding.IntegralHeight = false;
            this.comEncoding.Items.AddRange(new object[] {
            "自动",
            "UTF-8",
            "GBK"});
            this.comEncoding.Location = new System.Drawing.Point(97, 277);
            this.comEncoding.Name = "comEncoding";
            this.comEncoding.Size = new System.Drawing.Size(273, 21);
            this.comEncoding.StateCommon.ComboBox.Content.TextH = Krypton.Toolkit.PaletteRelativeAlign.Near;
            this.comEncoding.TabIndex = 65;
            // 
            // kryptonLabel9
            // 
            this.kryptonLabel9.Location = new System.Drawing.Point(14, 280);
            this.kryptonLabel9.Name = "kryptonLabel9";
            this.kryptonLabel9.Size = new System.Drawing.Size(62, 20);
            this.kryptonLabel9.TabIndex = 64;
            this.kryptonLabel9.Values.Text = "网站编码";
            // 
            // kryptonLinkLabel3
            // 
            this.kryptonLinkLabel3.Location = new System.Drawing.Point(208, 44);
            this.kryptonLinkLabel3.Name = "kryptonLinkLabel3";
            this.kryptonLinkLabel3.Size = new System.Drawing.Size(62, 20);
            this.kryptonLinkLabel3.TabIndex = 63;
            this.kryptonLinkLabel3.Values.Text = "刷新列表";
            this.kryptonLinkLabel3.LinkClicked += new System.EventHandler(this.kryptonLinkLabel3_LinkClicked);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.BackColor = System.Drawing.Color.Transparent;
            this.label6.ForeColor = System.Drawing.Color.Gray;
            this.label6.Location = new System.Drawing.Point(396, 23);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(365, 12);
            this.label6.TabIndex = 61;
            this.label6.Text = "发布模块，请选择网站对应的发布模块，如果需要定制请联系客服。";

            // 
            // kryptonLinkLabel1
            // 
            this.kryptonLinkLabel1.Location = new System.Drawing.Point(117, 44);
            this.kryptonLinkLabel1.Name = "kryptonLinkLabel1";
            this.kryptonLinkLabel1.Size = new System.Drawing.Size(88, 20);
            this.kryptonLinkLabel1.TabIndex = 60;
            this.kryptonLinkLabel1.Values.Text = "获取发布模块";
            this.kryptonLinkLabel1.LinkClicked += new System.EventHandler(this.kryptonLinkLabel1_LinkClicked);
            // 
            // kryptonLabel6
            // 
            this.kryptonLabel6.Location = new System.Drawing.Point(17, 19);
            this.kryptonLabel6.Name = "kryptonLabel6";
            this.kryptonLabel6.Size = new System.Drawing.Size(62, 20);
            this.kryptonLabel6.TabIndex = 59;
            this.kryptonLabel6.Values.Text = "发布接口";
            // 
            // comboPostdll
            // 
            this.comboPostdll.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.comboPostdll.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboPostdll.DropDownWidth = 273;
            this.comboPostdll.IntegralHeight = false;
            this.comboPostdll.Location = new System.Drawing.Point(117, 19);
            this.comboPostdll.Name = "comboPostdll";
            this.comboPostdll.Size = new System.Drawing.Size(273, 21);
            this.comboPostdll.StateCommon.ComboBox.Content.TextH = Krypton.Toolkit.PaletteRelativeAlign.Near;
            this.comboPostdll.TabIndex = 58;
            this.comboPostdll.SelectedIndexChanged += new System.EventHandler(this.comboPostdll_SelectedIndexChanged);
            // 
            // kryptonLinkLabel2
            // 
            this.kryptonLinkLabel2.Location = new System.Drawing.Point(117, 465);
            this.kryptonLinkLabel2.Name = "kryptonLinkLabel2";
            this.kryptonLinkLabel2.Size = new System.Drawing.Size(88, 20);
            this.kryptonLinkLabel2.TabIndex = 57;
            this.kryptonLinkLabel2.Values.Text = "自动获取栏目";
            this.kryptonLinkLabel2.LinkClicked += new System.EventHandler(this.kryptonLinkLabel2_LinkClicked);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.BackColor = System.Drawing.Color.Transparent;
            this.label5.ForeColor = System.Drawing.Color.Gray;
            this.label5.Location = new System.Drawing.Point(396, 443);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(263, 12);
            this.label5.TabIndex = 54;
            this.label5.Text = "需要发布的栏目ID 多个栏目请用英文逗号分隔。";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.BackColor = System.Drawing.Color.Transparent;
            this.label4.ForeColor = System.Drawing.Color.Gray;
            this.label4.Location = new System.Drawing.Point(376, 231);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(365, 12);
            this.label4.TabIndex = 53;
            this.label4.Text = "网站后台密码，如果是有安全码的网站，请用||分隔开密码和安全码";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.ForeColor = System.Drawing.Color.Gray;
            this.label3.Location = new System.Drawing.Point(376, 179);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(89, 12);
            this.label3.TabIndex = 52;
            this.label3.Text = "网站后台用户名";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.ForeColor = System.Drawing.Color.Gray;
            this.label2.Location = new System.Drawing.Point(376, 127);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(407, 12);
            this.label2.TabIndex = 51;
            this.label2.Text = "网站后台URL 请务必去除后台登录验证码 方法请参考模块说明或者咨询客服";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.ForeColor = System.Drawing.Color.Gray;
            this.label1.Location = new System.Drawing.Point(376, 75);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 50;
            this.label1.Text = "网站名称";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.BackColor = System.Drawing.Color.Transparent;
            this.label10.ForeColor = System.Drawing.Color.Gray;
            this.label10.Location = new System.Drawing.Point(29, 132);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(293, 24);
            this.label10.TabIndex = 49;
            this.label10.Text = "生成首页栏目页文章页\r\n对于纯动态运行的网站(如wordpress) 此选项可能无效";
            // 
            // checkHtml
            // 
            this.checkHtml.Checked = true;
            this.checkHtml.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkHtml.Location = new System.Drawing.Point(67, 64);
            this.checkHtml.Name = "checkHtml";
            this.checkHtml.Size = new System.Drawing.Size(82, 20);
            this.checkHtml.TabIndex = 48;
            this.checkHtml.Values.Text = "生成HTML";
            // 
            // kryptonLabel8
            // 
            this.kryptonLabel8.Location = new System.Drawing.Point(-33, 65);
            this.kryptonLabel8.Name = "kryptonLabel8";
            this.kryptonLabel8.Size = new System.Drawing.Size(69, 20);
            this.kryptonLabel8.TabIndex = 47;
            this.kryptonLabel8.Values.Text = "生成HTML";
            // 
            // kryptonLabel7
            // 
            this.kryptonLabel7.Location = new System.Drawing.Point(17, 101);
            this.kryptonLabel7.Name = "kryptonLabel7";
            this.kryptonLabel7.Size = new System.Drawing.Size(62, 20);
            this.kryptonLabel7.TabIndex = 45;
            this.kryptonLabel7.Values.Text = "关键词组";
            // 
            // comboKwgroup
            // 
            this.comboKwgroup.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.comboKwgroup.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboKwgroup.DropDownWidth = 273;
            this.comboKwgroup.IntegralHeight = false;
            this.comboKwgroup.Location = new System.Drawing.Point(180, 100);
            this.comboKwgroup.Name = "comboKwgroup";
            this.comboKwgroup.Size = new System.Drawing.Size(273, 21);
            this.comboKwgroup.StateCommon.ComboBox.Content.TextH = Krypton.Toolkit.PaletteRelativeAlign.Near;
            this.comboKwgroup.TabIndex = 44;
            // 
            // txtColumn
            // 
            this.txtColumn.Location = new System.Drawing.Point(117, 438);
            this.txtColumn.Name = "txtColumn";
            this.txtColumn.Size = new System.Drawing.Size(273, 23);
            this.txtColumn.TabIndex = 41;
            this.txtColumn.Text = "1,2,3";
            // 
            // kryptonLabel5
            // 
            this.kryptonLabel5.Location = new System.Drawing.Point(17, 440);
            this.kryptonLabel5.Name = "kryptonLabel5";
            this.kryptonLabel5.Size = new System.Drawing.Size(48, 20);
            this.kryptonLabel5.TabIndex = 40;
            this.kryptonLabel5.Values.Text = "栏目ID";
            // 
            // txtadminpw
            // 
            this.txtadminpw.Location = new System.Drawing.Point(97, 225);
            this.txtadminpw.Name = "txtadminpw";
            this.txtadminpw.Size = new System.Drawing.Size(273, 23);
            this.txtadminpw.TabIndex = 39;
            this.txtadminpw.Text = "123456";
            // 
            // kryptonLabel4
            // 
            this.kryptonLabel4.Location = new System.Drawing.Point(14, 228);
            this.kryptonLabel4.Name = "kryptonLabel4";
            this.kryptonLabel4.Size = new System.Drawing.Size(62, 20);
            this.kryptonLabel4.TabIndex = 38;
            this.kryptonLabel4.Values.Text = "后台密码";
            // 
            // txtadminuser
            // 
            this.txtadminuser.Location = new System.Drawing.Point(97, 173);
            this.txtadminuser.Name = "txtadminuser";
            this.txtadminuser.Size = new System.Drawing.Size(273, 23);
            this.txtadminuser.TabIndex = 37;
            this.txtadminuser.Text = "admin";
            // 
            // kryptonLabel3
            // 
            this.kryptonLabel3.Location = new System.Drawing.Point(14, 176);
            this.kryptonLabel3.Name = "kryptonLabel3";
            this.kryptonLabel3.Size = new System.Drawing.Size(75, 20);
            this.kryptonLabel3.TabIndex = 36;
            this.kryptonLabel3.Values.Text = "后台用户名";
            // 
            // txtadminpath
            // 
            this.txtadminpath.Location = new System.Drawing.Point(97, 121);
            this.txtadminpath.Name = "txtadminpath";
            this.txtadminpath.Size = new System.Drawing.Size(273, 23);
            this.txtadminpath.TabIndex = 35;
            this.txtadminpath.Text = "http://www.1.com/dede";
            // 
            // kryptonLabel2
            // 
            this.kryptonLabel2.Location = new System.Drawing.Point(14, 124);
            this.kryptonLabel2.Name = "kryptonLabel2";
            this.kryptonLabel2.Size = new System.Drawing.Size(58, 20);
            this.kryptonLabel2.TabIndex = 34;
            this.kryptonLabel2.Values.Text = "后台URL";
            // 
            // txtsitename
            // 
            this.txtsitename.Location = new System.Drawing.Point(97, 69);
            this.txtsitename.Name = "txtsitename";
            this.txtsitename.Size = new System.Drawing.Size(273, 23);
            this.txtsitename.TabIndex = 33;
            this.txtsitename.Text = "www.1.com";
            // 
            // kryptonLabel1
            // 
            this.kryptonLabel1.Location = new System.Drawing.Point(14, 72);
            this.kryptonLabel1.Name = "kryptonLabel1";
            this.kryptonLabel1.Size = new System.Drawing.Size(36, 20);
            this.kryptonLabel1.TabIndex = 32;
            this.kryptonLabel1.Values.Text = "名称";
            // 
            // kryptonNavigatorToolkit
            // 
            this.kryptonNavigatorToolkit.Button.ButtonDisplayLogic = Krypton.Navigator.ButtonDisplayLogic.None;
            this.kryptonNavigatorToolkit.Button.CloseButtonDisplay = Krypton.Navigator.ButtonDisplay.Hide;
            this.kryptonNavigatorToolkit.Location = new System.Drawing.Point(3, 3);
            this.kryptonNavigatorToolkit.Name = "kryptonNavigatorToolkit";
            this.kryptonNavigatorToolkit.PageBackStyle = Krypton.Toolkit.PaletteBackStyle.ButtonCustom2;
            this.kryptonNavigatorToolkit.Pages.AddRange(new Krypton.Navigator.KryptonPage[] {
            this.pageadd,
            this.kryptonPage2,
            this.kryptonPage1,
            this.page3,
            this.kryptonPage4});
            this.kryptonNavigatorToolkit.SelectedIndex = 3;
            this.kryptonNavigatorToolkit.Size = new System.Drawing.Size(886, 563);
            this.kryptonNavigatorToolkit.StateCommon.HeaderGroup.Border.DrawBorders = Krypton.Toolkit.PaletteDrawBorders.None;
            this.kryptonNavigatorToolkit.TabIndex = 13;
            this.kryptonNavigatorToolkit.Text = "kryptonNavigator1";
            // 
            // pageadd
            // 
            this.pageadd.AutoHiddenSlideSize = new System.Drawing.Size(200, 200);
            this.pageadd.Controls.Add(this.kryptonLinkLabel4);
            this.pageadd.Controls.Add(this.kryptonLabel23);
            this.pageadd.Controls.Add(this.txtsiteinfo_add);
            this.pageadd.Controls.Add(this.label23);
            this.pageadd.Controls.Add(this.comboSitegroup_add);
            this.pageadd.Controls.Add(this.comEncoding_add);
            this.pageadd.Controls.Add(this.kryptonLabel18);
            this.pageadd.Controls.Add(this.label17);
            this.pageadd.Controls.Add(this.kryptonLabel22);
            this.pageadd.Flags = 65534;
            this.pageadd.LastVisibleSet = true;
            this.pageadd.MinimumSize = new System.Drawing.Size(50, 50);
            this.pageadd.Name = "pageadd";
            this.pageadd.Size = new System.Drawing.Size(886, 538);
            this.pageadd.Text = "批量站点信息";
            this.pageadd.ToolTipTitle = "Page ToolTip";
            this.pageadd.UniqueName = "d9b07a36acc249288016f1289593f687";
            // 
            // kryptonLinkLabel4
            // 
            this.kryptonLinkLabel4.Location = new System.Drawing.Point(388, 16);
            this.kryptonLinkLabel4.Name = "kryptonLinkLabel4";
            this.kryptonLinkLabel4.Size = new System.Drawing.Size(88, 20);
            this.kryptonLinkLabel4.TabIndex = 95;
            this.kryptonLinkLabel4.Values.Text = "新建站点分组";
            this.kryptonLinkLabel4.LinkClicked += new System.EventHandler(this.kryptonLinkLabel4_LinkClicked);
            // 
            // kryptonLabel23
            // 
            this.kryptonLabel23.Location = new System.Drawing.Point(23, 46);
            this.kryptonLabel23.Name = "kryptonLabel23";
            this.kryptonLabel23.Size = new System.Drawing.Size(513, 20);
            this.kryptonLabel23.TabIndex = 94;
            this.kryptonLabel23.Values.Text = "网站 一行一个  格式:  http://后台路径----后台用户名----后台密码(若有认证码用逗号分开)";
            // 
            // txtsiteinfo_add
            // 
            this.txtsiteinfo_add.Location = new System.Drawing.Point(23, 70);
            this.txtsiteinfo_add.Multiline = true;
            this.txtsiteinfo_add.Name = "txtsiteinfo_add";
            this.txtsiteinfo_add.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtsiteinfo_add.Size = new System.Drawing.Size(843, 278);
            this.txtsiteinfo_add.TabIndex = 93;
            this.txtsiteinfo_add.Text = "http://www.1.com/dede----admin----123123";
            this.txtsiteinfo_add.WordWrap = false;
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.BackColor = System.Drawing.Color.Transparent;
            this.label23.ForeColor = System.Drawing.Color.Gray;
            this.label23.Location = new System.Drawing.Point(23, 398);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(389, 12);
            this.label23.TabIndex = 92;
            this.label23.Text = "批量建站请确保所有网站的源码一样。将会使用相同的生成和发布配置。";
            // 
            // comboSitegroup_add
            // 
            this.comboSitegroup_add.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.comboSitegroup_add.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboSitegroup_add.DropDownWidth = 273;
            this.comboSitegroup_add.IntegralHeight = false;
            this.comboSitegroup_add.Items.AddRange(new object[] {
            "自动",
            "UTF-8",
            "GBK"});
            this.comboSitegroup_add.Location = new System.Drawing.Point(106, 15);
            this.comboSitegroup_add.Name = "comboSitegroup_add";
            this.comboSitegroup_add.Size = new System.Drawing.Size(273, 21);
            this.comboSitegroup_add.StateCommon.ComboBox.Content.TextH = Krypton.Toolkit.PaletteRelativeAlign.Near;
            this.comboSitegroup_add.TabIndex = 90;
            // 
            // comEncoding_add
            // 
            this.comEncoding_add.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.comEncoding_add.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comEncoding_add.DropDownWidth = 273;
            this.comEncoding_add.IntegralHeight = false;
            this.comEncoding_add.Items.AddRange(new object[] {
            "自动",
            "UTF-8",
            "GBK"});
            this.comEncoding_add.Location = new System.Drawing.Point(106, 360);
            this.comEncoding_add.Name = "comEncoding_add";
            this.comEncoding_add.Size = new System.Drawing.Size(273, 21);
            this.comEncoding_add.StateCommon.ComboBox.Content.TextH = Krypton.Toolkit.PaletteRelativeAlign.Near;
            this.comEncoding_add.TabIndex = 87;
            // 
            // kryptonLabel18
            // 
            this.kryptonLabel18.Location = new System.Drawing.Point(23, 361);
            this.kryptonLabel18.Name = "kryptonLabel18";
            this.kryptonLabel18.Size = new System.Drawing.Size(62, 20);
            this.kryptonLabel18.TabIndex = 86;
            this.kryptonLabel18.Values.Text = "网站编码";
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.BackColor = System.Drawing.Color.Transparent;
            this.label17.ForeColor = System.Drawing.Color.Gray;
            this.label17.Location = new System.Drawing.Point(382, 365);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(131, 12);
            this.label17.TabIndex = 88;
            this.label17.Text = "网站编码 一般自动即可";
            // 
            // kryptonLabel22
            // 
            this.kryptonLabel22.Location = new System.Drawing.Point(23, 16);
            this.kryptonLabel22.Name = "kryptonLabel22";
            this.kryptonLabel22.Size = new System.Drawing.Size(62, 20);
            this.kryptonLabel22.TabIndex = 89;
            this.kryptonLabel22.Values.Text = "网站分组";
            // 
            // kryptonPage2
            // 
            this.kryptonPage2.AutoHiddenSlideSize = new System.Drawing.Size(150, 150);
            this.kryptonPage2.Controls.Add(this.comboSitegroup);
            this.kryptonPage2.Controls.Add(this.comEncoding);
            this.kryptonPage2.Controls.Add(this.kryptonLabel1);
            this.kryptonPage2.Controls.Add(this.kryptonLabel9);
            this.kryptonPage2.Controls.Add(this.txtsitename);
            this.kryptonPage2.Controls.Add(this.label9);
            this.kryptonPage2.Controls.Add(this.kryptonLabel2);
            this.kryptonPage2.Controls.Add(this.txtadminpath);
            this.kryptonPage2.Controls.Add(this.kryptonLabel3);
            this.kryptonPage2.Controls.Add(this.txtadminuser);
            this.kryptonPage2.Controls.Add(this.kryptonLabel4);
            this.kryptonPage2.Controls.Add(this.label12);
            this.kryptonPage2.Controls.Add(this.txtadminpw);
            this.kryptonPage2.Controls.Add(this.label1);
            this.kryptonPage2.Controls.Add(this.kryptonLabel12);
            this.kryptonPage2.Controls.Add(this.label2);
            this.kryptonPage2.Controls.Add(this.label3);
            this.kryptonPage2.Controls.Add(this.label4);
            this.kryptonPage2.Flags = 62;
            this.kryptonPage2.LastVisibleSet = true;
            this.kryptonPage2.MinimumSize = new System.Drawing.Size(50, 50);
            this.kryptonPage2.Name = "kryptonPage2";
            this.kryptonPage2.Size = new System.Drawing.Size(886, 538);
            this.kryptonPage2.Text = "站点基本信息";
            this.kryptonPage2.ToolTipTitle = "Page ToolTip";
            this.kryptonPage2.UniqueName = "4722B7548CB44C0C4722B7548CB44C0C";
            // 
            // kryptonPage1
            // 
            this.kryptonPage1.AutoHiddenSlideSize = new System.Drawing.Size(200, 200);
            this.kryptonPage1.Controls.Add(this.label20);
            this.kryptonPage1.Controls.Add(this.checkallowkwrepeat);
            this.kryptonPage1.Controls.Add(this.kryptonLabel19);
            this.kryptonPage1.Controls.Add(this.kryptonLinkLabel5);
            this.kryptonPage1.Controls.Add(this.comboKwgroup);
            this.kryptonPage1.Controls.Add(this.label11);
            this.kryptonPage1.Controls.Add(this.label7);
            this.kryptonPage1.Controls.Add(this.kryptonLabel7);
            this.kryptonPage1.Controls.Add(this.kryptonLabel11);
            this.kryptonPage1.Controls.Add(this.txtcount);
            this.kryptonPage1.Controls.Add(this.comboai);
            this.kryptonPage1.Controls.Add(this.kryptonLabel13);
            this.kryptonPage1.Controls.Add(this.label13);
            this.kryptonPage1.Flags = 65534;
            this.kryptonPage1.LastVisibleSet = true;
            this.kryptonPage1.MinimumSize = new System.Drawing.Size(50, 50);
            this.kryptonPage1.Name = "kryptonPage1";
            this.kryptonPage1.Size = new System.Drawing.Size(886, 538);
            this.kryptonPage1.Text = "AI生成";
            this.kryptonPage1.ToolTipTitle = "Page ToolTip";
            this.kryptonPage1.UniqueName = "fb58e46868f84019b774764e6103073c";
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.BackColor = System.Drawing.Color.Transparent;
            this.label20.ForeColor = System.Drawing.Color.Gray;
            this.label20.Location = new System.Drawing.Point(459, 152);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(239, 24);
            this.label20.TabIndex = 85;
            this.label20.Text = "使用重复的关键词生成 不会导致重复的内容\r\n如果勾选请保证词库有足够的关键词";
            // 
            // checkallowkwrepeat
            // 
            this.checkallowkwrepeat.Checked = true;
            this.checkallowkwrepeat.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkallowkwrepeat.Location = new System.Drawing.Point(180, 152);
            this.checkallowkwrepeat.Name = "checkallowkwrepeat";
            this.checkallowkwrepeat.Size = new System.Drawing.Size(75, 20);
            this.checkallowkwrepeat.TabIndex = 83;
            this.checkallowkwrepeat.Values.Text = "允许重复";
            // 
            // kryptonLabel19
            // 
            this.kryptonLabel19.Location = new System.Drawing.Point(17, 152);
            this.kryptonLabel19.Name = "kryptonLabel19";
            this.kryptonLabel19.Size = new System.Drawing.Size(140, 20);
            this.kryptonLabel19.TabIndex = 82;
            this.kryptonLabel19.Values.Text = "允许使用重复的关键词";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.BackColor = System.Drawing.Color.Transparent;
            this.label7.ForeColor = System.Drawing.Color.Gray;
            this.label7.Location = new System.Drawing.Point(459, 104);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(329, 12);
            this.label7.TabIndex = 56;
            this.label7.Text = "从分组随机选择关键词用于ai生成，关键词必须和AI类型对应";
            // 
            // page3
            // 
            this.page3.AutoHiddenSlideSize = new System.Drawing.Size(200, 200);
            this.page3.Controls.Add(this.panel2);
            this.page3.Controls.Add(this.panel1);
            this.page3.Controls.Add(this.kryptonTextBox1);
            this.page3.Controls.Add(this.kryptonButton1);
            this.page3.Controls.Add(this.label21);
            this.page3.Controls.Add(this.kryptonLabel20);
            this.page3.Controls.Add(this.txtpostdelay);
            this.page3.Controls.Add(this.kryptonLabel6);
            this.page3.Controls.Add(this.kryptonLabel5);
            this.page3.Controls.Add(this.txtColumn);
            this.page3.Controls.Add(this.kryptonLabel14);
            this.page3.Controls.Add(this.kryptonLabel10);
            this.page3.Controls.Add(this.kryptonLinkLabel3);
            this.page3.Controls.Add(this.label5);
            this.page3.Controls.Add(this.label6);
            this.page3.Controls.Add(this.kryptonLinkLabel2);
            this.page3.Controls.Add(this.kryptonLinkLabel1);
            this.page3.Controls.Add(this.comboPostdll);
            this.page3.Flags = 65534;
            this.page3.LastVisibleSet = true;
            this.page3.MinimumSize = new System.Drawing.Size(50, 50);
            this.page3.Name = "page3";
            this.page3.Size = new System.Drawing.Size(886, 538);
            this.page3.Text = "发布";
            this.page3.ToolTipTitle = "Page ToolTip";
            this.page3.UniqueName = "2b81fc5e5bb14b8aa2cb84629fe5ed4e";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.txtext);
            this.panel2.Controls.Add(this.comboassigntype);
            this.panel2.Controls.Add(this.label8);
            this.panel2.Controls.Add(this.checkHtml);
            this.panel2.Controls.Add(this.kryptonLabel8);
            this.panel2.Controls.Add(this.kryptonLabel21);
            this.panel2.Controls.Add(this.label10);
            this.panel2.Location = new System.Drawing.Point(791, 235);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(461, 157);
            this.panel2.TabIndex = 90;
            this.panel2.Visible = false;
            // 
            // comboassigntype
            // 
            this.comboassigntype.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.comboassigntype.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboassigntype.DropDownWidth = 273;
            this.comboassigntype.IntegralHeight = false;
            this.comboassigntype.Items.AddRange(new object[] {
            "栏目随机分配",
            "栏目轮换分配"});
            this.comboassigntype.Location = new System.Drawing.Point(67, 28);
            this.comboassigntype.Name = "comboassigntype";
            this.comboassigntype.Size = new System.Drawing.Size(273, 21);
            this.comboassigntype.StateCommon.ComboBox.Content.TextH = Krypton.Toolkit.PaletteRelativeAlign.Near;
            this.comboassigntype.TabIndex = 87;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.BackColor = System.Drawing.Color.Transparent;
            this.label8.ForeColor = System.Drawing.Color.Gray;
            this.label8.Location = new System.Drawing.Point(29, 99);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(251, 12);
            this.label8.TabIndex = 88;
            this.label8.Text = "选择文章轮换分配到栏目 还是随机分配到栏目";
            // 
            // kryptonLabel21
            // 
            this.kryptonLabel21.Location = new System.Drawing.Point(-33, 32);
            this.kryptonLabel21.Name = "kryptonLabel21";
            this.kryptonLabel21.Size = new System.Drawing.Size(62, 20);
            this.kryptonLabel21.TabIndex = 86;
            this.kryptonLabel21.Values.Text = "发布方式";
            // 
            // panel1
            // 
            this.panel1.AutoScroll = true;
            this.panel1.AutoScrollMinSize = new System.Drawing.Size(640, 346);
            this.panel1.BackColor = System.Drawing.Color.Transparent;
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Location = new System.Drawing.Point(117, 72);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(644, 348);
            this.panel1.TabIndex = 89;
            // 
            // kryptonTextBox1
            // 
            this.kryptonTextBox1.Location = new System.Drawing.Point(789, 72);
            this.kryptonTextBox1.Multiline = true;
            this.kryptonTextBox1.Name = "kryptonTextBox1";
            this.kryptonTextBox1.ReadOnly = true;
            this.kryptonTextBox1.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.kryptonTextBox1.Size = new System.Drawing.Size(644, 94);
            this.kryptonTextBox1.StateCommon.Back.Color1 = System.Drawing.Color.LightGray;
            this.kryptonTextBox1.TabIndex = 85;
            this.kryptonTextBox1.Text = "发布模块说明";
            this.kryptonTextBox1.Visible = false;
            this.kryptonTextBox1.WordWrap = false;
            // 
            // kryptonButton1
            // 
            this.kryptonButton1.Location = new System.Drawing.Point(117, 495);
            this.kryptonButton1.Name = "kryptonButton1";
            this.kryptonButton1.Size = new System.Drawing.Size(153, 25);
            this.kryptonButton1.TabIndex = 84;
            this.kryptonButton1.Values.Text = "测试发布";
            this.kryptonButton1.Click += new System.EventHandler(this.kryptonButton1_Click);
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.BackColor = System.Drawing.Color.Transparent;
            this.label21.ForeColor = System.Drawing.Color.Gray;
            this.label21.Location = new System.Drawing.Point(804, 465);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(221, 12);
            this.label21.TabIndex = 83;
            this.label21.Text = "间隔毫秒 1000毫秒=1秒  500毫秒=0.5秒";
            this.label21.Visible = false;
            // 
            // kryptonLabel20
            // 
            this.kryptonLabel20.Location = new System.Drawing.Point(596, 495);
            this.kryptonLabel20.Name = "kryptonLabel20";
            this.kryptonLabel20.Size = new System.Drawing.Size(62, 20);
            this.kryptonLabel20.TabIndex = 81;
            this.kryptonLabel20.Values.Text = "发布间隔";
            this.kryptonLabel20.Visible = false;
            // 
            // txtpostdelay
            // 
            this.txtpostdelay.Location = new System.Drawing.Point(696, 495);
            this.txtpostdelay.Name = "txtpostdelay";
            this.txtpostdelay.Size = new System.Drawing.Size(273, 23);
            this.txtpostdelay.TabIndex = 82;
            this.txtpostdelay.Text = "300";
            this.txtpostdelay.Visible = false;
            // 
            // kryptonPage4
            // 
            this.kryptonPage4.AutoHiddenSlideSize = new System.Drawing.Size(200, 200);
            this.kryptonPage4.Controls.Add(this.kryptonLabel17);
            this.kryptonPage4.Controls.Add(this.txtpiccount);
            this.kryptonPage4.Controls.Add(this.label19);
            this.kryptonPage4.Controls.Add(this.label16);
            this.kryptonPage4.Controls.Add(this.txtreplacerule);
            this.kryptonPage4.Controls.Add(this.kryptonLabel16);
            this.kryptonPage4.Controls.Add(this.kryptonLabel15);
            this.kryptonPage4.Controls.Add(this.label15);
            this.kryptonPage4.Controls.Add(this.combopictype);
            this.kryptonPage4.Flags = 65534;
            this.kryptonPage4.LastVisibleSet = true;
            this.kryptonPage4.MinimumSize = new System.Drawing.Size(50, 50);
            this.kryptonPage4.Name = "kryptonPage4";
            this.kryptonPage4.Size = new System.Drawing.Size(886, 538);
            this.kryptonPage4.Text = "其他设置";
            this.kryptonPage4.ToolTipTitle = "Page ToolTip";
            this.kryptonPage4.UniqueName = "3eb9518be9e44b508aa3087f083a59a6";
            this.kryptonPage4.Visible = false;
            // 
            // kryptonLabel17
            // 
            this.kryptonLabel17.Location = new System.Drawing.Point(14, 55);
            this.kryptonLabel17.Name = "kryptonLabel17";
            this.kryptonLabel17.Size = new System.Drawing.Size(88, 20);
            this.kryptonLabel17.TabIndex = 68;
            this.kryptonLabel17.Values.Text = "图片插入数量";
            // 
            // txtpiccount
            // 
            this.txtpiccount.Location = new System.Drawing.Point(106, 52);
            this.txtpiccount.Name = "txtpiccount";
            this.txtpiccount.Size = new System.Drawing.Size(369, 23);
            this.txtpiccount.TabIndex = 69;
            this.txtpiccount.Text = "3";
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.BackColor = System.Drawing.Color.Transparent;
            this.label19.ForeColor = System.Drawing.Color.Gray;
            this.label19.Location = new System.Drawing.Point(481, 58);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(113, 12);
            this.label19.TabIndex = 70;
            this.label19.Text = "图片插入数量 最大4";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.BackColor = System.Drawing.Color.Transparent;
            this.label16.ForeColor = System.Drawing.Color.Gray;
            this.label16.Location = new System.Drawing.Point(481, 92);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(143, 36);
            this.label16.TabIndex = 67;
            this.label16.Text = "文章内容自定义替换 格式\r\n原内容----替换内容\r\n一行一个";
            // 
            // txtreplacerule
            // 
            this.txtreplacerule.Location = new System.Drawing.Point(106, 89);
            this.txtreplacerule.Multiline = true;
            this.txtreplacerule.Name = "txtreplacerule";
            this.txtreplacerule.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtreplacerule.Size = new System.Drawing.Size(369, 433);
            this.txtreplacerule.TabIndex = 66;
            this.txtreplacerule.Text = "原内容----替换内容";
            this.txtreplacerule.WordWrap = false;
            // 
            // kryptonLabel16
            // 
            this.kryptonLabel16.Location = new System.Drawing.Point(14, 90);
            this.kryptonLabel16.Name = "kryptonLabel16";
            this.kryptonLabel16.Size = new System.Drawing.Size(75, 20);
            this.kryptonLabel16.TabIndex = 65;
            this.kryptonLabel16.Values.Text = "自定义替换";
            // 
            // kryptonLabel15
            // 
            this.kryptonLabel15.Location = new System.Drawing.Point(14, 20);
            this.kryptonLabel15.Name = "kryptonLabel15";
            this.kryptonLabel15.Size = new System.Drawing.Size(62, 20);
            this.kryptonLabel15.TabIndex = 63;
            this.kryptonLabel15.Values.Text = "图片插入";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.BackColor = System.Drawing.Color.Transparent;
            this.label15.ForeColor = System.Drawing.Color.Gray;
            this.label15.Location = new System.Drawing.Point(481, 24);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(221, 12);
            this.label15.TabIndex = 64;
            this.label15.Text = "图片插入方式 不插入图片请在数量填写0";
            // 
            // combopictype
            // 
            this.combopictype.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.combopictype.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combopictype.DropDownWidth = 273;
            this.combopictype.IntegralHeight = false;
            this.combopictype.Items.AddRange(new object[] {
            "分段插入",
            "开头插入",
            "结尾插入"});
            this.combopictype.Location = new System.Drawing.Point(106, 20);
            this.combopictype.Name = "combopictype";
            this.combopictype.Size = new System.Drawing.Size(369, 21);
            this.combopictype.StateCommon.ComboBox.Content.TextH = Krypton.Toolkit.PaletteRelativeAlign.Near;
            this.combopictype.TabIndex = 62;
            // 
            // UserControl1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.kryptonNavigatorToolkit);
            this.Name = "UserControl1";
            this.Size = new System.Drawing.Size(894, 571);
            this.Load += new System.EventHandler(this.UserControl1_Load);
            ((System.ComponentModel.ISupportInitialize)(this.comboai)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboSitegroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comEncoding)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboPostdll)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboKwgroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonNavigatorToolkit)).EndInit();
            this.kryptonNavigatorToolkit.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pageadd)).EndInit();
            this.pageadd.ResumeLayout(false);
            this.pageadd.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comboSitegroup_add)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comEncoding_add)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPage2)).EndInit();
            this.kryptonPage2.ResumeLayout(false);
            this.kryptonPage2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPage1)).EndInit();
            this.kryptonPage1.ResumeLayout(false);
            this.kryptonPage1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.page3)).EndInit();
            this.page3.ResumeLayout(false);
            this.page3.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comboassigntype)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPage4)).EndInit();
            this.kryptonPage4.ResumeLayout(false);
            this.kryptonPage4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.combopictype)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private Krypton.Toolkit.KryptonLinkLabel kryptonLinkLabel5;
        /// <summary>
        /// Filled by the Site setter; both getters take ext from DllHelper.getExtConfig, not from
        /// this box.
        /// </summary>
        private Krypton.Toolkit.KryptonTextBox txtext;
        private Krypton.Toolkit.KryptonLabel kryptonLabel14;
        private System.Windows.Forms.Label label13;
        private Krypton.Toolkit.KryptonComboBox comboai;
        private Krypton.Toolkit.KryptonLabel kryptonLabel13;
        private System.Windows.Forms.Label label12;
        /// <summary>
        /// Group combo for edit mode; comboSitegroup_add serves add mode.
        /// </summary>
        private Krypton.Toolkit.KryptonComboBox comboSitegroup;
        private Krypton.Toolkit.KryptonLabel kryptonLabel12;
        private System.Windows.Forms.Label label11;
        /// <summary>
        /// Parsed with Int32.Parse by both getters; the designer default is 5.
        /// </summary>
        private Krypton.Toolkit.KryptonTextBox txtcount;
        private Krypton.Toolkit.KryptonLabel kryptonLabel11;
        private Krypton.Toolkit.KryptonLabel kryptonLabel10;
        private System.Windows.Forms.Label label9;
        /// <summary>
        /// Encoding combo for edit mode, read by the Site getter.
        /// </summary>
        private Krypton.Toolkit.KryptonComboBox comEncoding;
        private Krypton.Toolkit.KryptonLabel kryptonLabel9;
        private Krypton.Toolkit.KryptonLinkLabel kryptonLinkLabel3;
        private System.Windows.Forms.Label label6;
        private Krypton.Toolkit.KryptonLinkLabel kryptonLinkLabel1;
        private Krypton.Toolkit.KryptonLabel kryptonLabel6;
        /// <summary>
        /// Its SelectedIndexChanged handler rebuilds panel1 for the chosen module.
        /// </summary>
        private Krypton.Toolkit.KryptonComboBox comboPostdll;
        private Krypton.Toolkit.KryptonLinkLabel kryptonLinkLabel2;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label10;
        private Krypton.Toolkit.KryptonCheckBox checkHtml;
        private Krypton.Toolkit.KryptonLabel kryptonLabel8;
        private Krypton.Toolkit.KryptonLabel kryptonLabel7;
        private Krypton.Toolkit.KryptonComboBox comboKwgroup;
        /// <summary>
        /// Comma-separated column ids, filled by the column dialog or typed by hand.
        /// </summary>
        private Krypton.Toolkit.KryptonTextBox txtColumn;
        private Krypton.Toolkit.KryptonLabel kryptonLabel5;
        private Krypton.Toolkit.KryptonTextBox txtadminpw;
        private Krypton.Toolkit.KryptonLabel kryptonLabel4;
        private Krypton.Toolkit.KryptonTextBox txtadminuser;
        private Krypton.Toolkit.KryptonLabel kryptonLabel3;
        private Krypton.Toolkit.KryptonTextBox txtadminpath;
        private Krypton.Toolkit.KryptonLabel kryptonLabel2;
        private Krypton.Toolkit.KryptonTextBox txtsitename;
        private Krypton.Toolkit.KryptonLabel kryptonLabel1;
        /// <summary>
        /// Holds pageadd, kryptonPage2, kryptonPage1, page3 and kryptonPage4 in that order, which
        /// init's page index relies on.
        /// </summary>
        private Krypton.Navigator.KryptonNavigator kryptonNavigatorToolkit;
        private Krypton.Navigator.KryptonPage kryptonPage2;
        private Krypton.Navigator.KryptonPage kryptonPage1;
        private Krypton.Navigator.KryptonPage page3;
        private Krypton.Navigator.KryptonPage kryptonPage4;
        private Krypton.Toolkit.KryptonLabel kryptonLabel15;
        private System.Windows.Forms.Label label15;
        private Krypton.Toolkit.KryptonComboBox combopictype;
        private Krypton.Toolkit.KryptonLabel kryptonLabel16;
        private Krypton.Toolkit.KryptonTextBox txtreplacerule;
        private System.Windows.Forms.Label label16;
        private Krypton.Navigator.KryptonPage pageadd;
        private System.Windows.Forms.Label label23;
        private Krypton.Toolkit.KryptonComboBox comboSitegroup_add;
        /// <summary>
        /// Encoding combo for batch entry, read by AddSiteList.
        /// </summary>
        private Krypton.Toolkit.KryptonComboBox comEncoding_add;
        private Krypton.Toolkit.KryptonLabel kryptonLabel18;
        private System.Windows.Forms.Label label17;
        private Krypton.Toolkit.KryptonLabel kryptonLabel22;
        private Krypton.Toolkit.KryptonLabel kryptonLabel23;
        /// <summary>
        /// One site per line, in the URL----user----password form that AddSiteList splits.
        /// </summary>
        private Krypton.Toolkit.KryptonTextBox txtsiteinfo_add;
        private Krypton.Toolkit.KryptonLabel kryptonLabel17;
        /// <summary>
        /// Parsed with int.Parse by both getters; the designer default is 3.
        /// </summary>
        private Krypton.Toolkit.KryptonTextBox txtpiccount;
        private System.Windows.Forms.Label label19;
        private Krypton.Toolkit.KryptonLabel kryptonLabel19;
        private System.Windows.Forms.Label label20;
        private Krypton.Toolkit.KryptonCheckBox checkallowkwrepeat;
        private System.Windows.Forms.Label label7;
        private Krypton.Toolkit.KryptonLabel kryptonLabel20;
        /// <summary>
        /// Hidden in the designer, but still parsed by both getters, so its default of 300 must
        /// stay numeric.
        /// </summary>
        private Krypton.Toolkit.KryptonTextBox txtpostdelay;
        private System.Windows.Forms.Label label21;
        private Krypton.Toolkit.KryptonButton kryptonButton1;
        private Krypton.Toolkit.KryptonTextBox kryptonTextBox1;
        private Krypton.Toolkit.KryptonComboBox comboassigntype;
        private Krypton.Toolkit.KryptonLabel kryptonLabel21;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Panel panel2;
        /// <summary>
        /// Hosts the control returned by DllHelper.getExtControl, or the fallback label, and is
        /// cleared on each module change.
        /// </summary>
        private System.Windows.Forms.Panel panel1;
        private Krypton.Toolkit.KryptonLinkLabel kryptonLinkLabel4;
    }
}
