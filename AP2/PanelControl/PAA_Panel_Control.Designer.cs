namespace PanelControl {
    partial class PAA_Panel_Control {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PAA_Panel_Control));
            this.HELP = new System.Windows.Forms.Button();
            this.SyncButton = new System.Windows.Forms.Button();
            this.Ustawienia = new System.Windows.Forms.Button();
            this.DyskiIkony = new System.Windows.Forms.ImageList(this.components);
            this.FlagsIcon = new System.Windows.Forms.ImageList(this.components);
            this.DataBaseComboBox = new MidaNo.ComboBoxEx();
            this.combo_Flags = new MidaNo.ComboBoxEx();
            this.SuspendLayout();
            // 
            // HELP
            // 
            this.HELP.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.HELP.Image = global::AP2.Properties.Resources.help2;
            this.HELP.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.HELP.Location = new System.Drawing.Point(703, 5);
            this.HELP.Name = "HELP";
            this.HELP.Size = new System.Drawing.Size(35, 23);
            this.HELP.TabIndex = 8;
            this.HELP.UseCompatibleTextRendering = true;
            this.HELP.UseVisualStyleBackColor = false;
            this.HELP.Click += new System.EventHandler(this.HELP_Click);
            // 
            // SyncButton
            // 
            this.SyncButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.SyncButton.Enabled = false;
            this.SyncButton.Image = global::AP2.Properties.Resources.refresh1;
            this.SyncButton.Location = new System.Drawing.Point(743, 5);
            this.SyncButton.Name = "SyncButton";
            this.SyncButton.Size = new System.Drawing.Size(35, 23);
            this.SyncButton.TabIndex = 7;
            this.SyncButton.UseCompatibleTextRendering = true;
            this.SyncButton.UseVisualStyleBackColor = false;
            this.SyncButton.Click += new System.EventHandler(this.SyncButton_Click);
            // 
            // Ustawienia
            // 
            this.Ustawienia.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.Ustawienia.Image = global::AP2.Properties.Resources.gear2;
            this.Ustawienia.Location = new System.Drawing.Point(783, 5);
            this.Ustawienia.Name = "Ustawienia";
            this.Ustawienia.Size = new System.Drawing.Size(35, 23);
            this.Ustawienia.TabIndex = 4;
            this.Ustawienia.UseCompatibleTextRendering = true;
            this.Ustawienia.UseVisualStyleBackColor = false;
            this.Ustawienia.Click += new System.EventHandler(this.Ustawienia_Click);
            // 
            // DyskiIkony
            // 
            this.DyskiIkony.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("DyskiIkony.ImageStream")));
            this.DyskiIkony.TransparentColor = System.Drawing.Color.Transparent;
            this.DyskiIkony.Images.SetKeyName(0, "unknown.png");
            this.DyskiIkony.Images.SetKeyName(1, "harddisk.png");
            this.DyskiIkony.Images.SetKeyName(2, "2.png");
            this.DyskiIkony.Images.SetKeyName(3, "harddisk_network.png");
            this.DyskiIkony.Images.SetKeyName(4, "plytka2.png");
            this.DyskiIkony.Images.SetKeyName(5, "harddisk_error.png");
            this.DyskiIkony.Images.SetKeyName(6, "user.png");
            // 
            // FlagsIcon
            // 
            this.FlagsIcon.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("FlagsIcon.ImageStream")));
            this.FlagsIcon.TransparentColor = System.Drawing.Color.Transparent;
            this.FlagsIcon.Images.SetKeyName(0, "ad.gif");
            this.FlagsIcon.Images.SetKeyName(1, "ae.gif");
            this.FlagsIcon.Images.SetKeyName(2, "af.gif");
            this.FlagsIcon.Images.SetKeyName(3, "ag.gif");
            this.FlagsIcon.Images.SetKeyName(4, "ai.gif");
            this.FlagsIcon.Images.SetKeyName(5, "al.gif");
            this.FlagsIcon.Images.SetKeyName(6, "am.gif");
            this.FlagsIcon.Images.SetKeyName(7, "an.gif");
            this.FlagsIcon.Images.SetKeyName(8, "ao.gif");
            this.FlagsIcon.Images.SetKeyName(9, "ar.gif");
            this.FlagsIcon.Images.SetKeyName(10, "as.gif");
            this.FlagsIcon.Images.SetKeyName(11, "at.gif");
            this.FlagsIcon.Images.SetKeyName(12, "au.gif");
            this.FlagsIcon.Images.SetKeyName(13, "aw.gif");
            this.FlagsIcon.Images.SetKeyName(14, "ax.gif");
            this.FlagsIcon.Images.SetKeyName(15, "az.gif");
            this.FlagsIcon.Images.SetKeyName(16, "ba.gif");
            this.FlagsIcon.Images.SetKeyName(17, "bb.gif");
            this.FlagsIcon.Images.SetKeyName(18, "bd.gif");
            this.FlagsIcon.Images.SetKeyName(19, "be.gif");
            this.FlagsIcon.Images.SetKeyName(20, "bf.gif");
            this.FlagsIcon.Images.SetKeyName(21, "bg.gif");
            this.FlagsIcon.Images.SetKeyName(22, "bh.gif");
            this.FlagsIcon.Images.SetKeyName(23, "bi.gif");
            this.FlagsIcon.Images.SetKeyName(24, "bj.gif");
            this.FlagsIcon.Images.SetKeyName(25, "bm.gif");
            this.FlagsIcon.Images.SetKeyName(26, "bn.gif");
            this.FlagsIcon.Images.SetKeyName(27, "bo.gif");
            this.FlagsIcon.Images.SetKeyName(28, "br.gif");
            this.FlagsIcon.Images.SetKeyName(29, "bs.gif");
            this.FlagsIcon.Images.SetKeyName(30, "bt.gif");
            this.FlagsIcon.Images.SetKeyName(31, "bv.gif");
            this.FlagsIcon.Images.SetKeyName(32, "bw.gif");
            this.FlagsIcon.Images.SetKeyName(33, "by.gif");
            this.FlagsIcon.Images.SetKeyName(34, "bz.gif");
            this.FlagsIcon.Images.SetKeyName(35, "ca.gif");
            this.FlagsIcon.Images.SetKeyName(36, "catalonia.gif");
            this.FlagsIcon.Images.SetKeyName(37, "cc.gif");
            this.FlagsIcon.Images.SetKeyName(38, "cd.gif");
            this.FlagsIcon.Images.SetKeyName(39, "cf.gif");
            this.FlagsIcon.Images.SetKeyName(40, "cg.gif");
            this.FlagsIcon.Images.SetKeyName(41, "ch.gif");
            this.FlagsIcon.Images.SetKeyName(42, "ci.gif");
            this.FlagsIcon.Images.SetKeyName(43, "ck.gif");
            this.FlagsIcon.Images.SetKeyName(44, "cl.gif");
            this.FlagsIcon.Images.SetKeyName(45, "cm.gif");
            this.FlagsIcon.Images.SetKeyName(46, "cn.gif");
            this.FlagsIcon.Images.SetKeyName(47, "co.gif");
            this.FlagsIcon.Images.SetKeyName(48, "cr.gif");
            this.FlagsIcon.Images.SetKeyName(49, "cs.gif");
            this.FlagsIcon.Images.SetKeyName(50, "cu.gif");
            this.FlagsIcon.Images.SetKeyName(51, "cv.gif");
            this.FlagsIcon.Images.SetKeyName(52, "cx.gif");
            this.FlagsIcon.Images.SetKeyName(53, "cy.gif");
            this.FlagsIcon.Images.SetKeyName(54, "cz.gif");
            this.FlagsIcon.Images.SetKeyName(55, "de.gif");
            this.FlagsIcon.Images.SetKeyName(56, "dj.gif");
            this.FlagsIcon.Images.SetKeyName(57, "dk.gif");
            this.FlagsIcon.Images.SetKeyName(58, "dm.gif");
            this.FlagsIcon.Images.SetKeyName(59, "do.gif");
            this.FlagsIcon.Images.SetKeyName(60, "dz.gif");
            this.FlagsIcon.Images.SetKeyName(61, "ec.gif");
            this.FlagsIcon.Images.SetKeyName(62, "ee.gif");
            this.FlagsIcon.Images.SetKeyName(63, "eg.gif");
            this.FlagsIcon.Images.SetKeyName(64, "eh.gif");
            this.FlagsIcon.Images.SetKeyName(65, "england.gif");
            this.FlagsIcon.Images.SetKeyName(66, "er.gif");
            this.FlagsIcon.Images.SetKeyName(67, "es.gif");
            this.FlagsIcon.Images.SetKeyName(68, "et.gif");
            this.FlagsIcon.Images.SetKeyName(69, "europeanunion.gif");
            this.FlagsIcon.Images.SetKeyName(70, "fam.gif");
            this.FlagsIcon.Images.SetKeyName(71, "fi.gif");
            this.FlagsIcon.Images.SetKeyName(72, "fj.gif");
            this.FlagsIcon.Images.SetKeyName(73, "fk.gif");
            this.FlagsIcon.Images.SetKeyName(74, "fm.gif");
            this.FlagsIcon.Images.SetKeyName(75, "fo.gif");
            this.FlagsIcon.Images.SetKeyName(76, "fr.gif");
            this.FlagsIcon.Images.SetKeyName(77, "ga.gif");
            this.FlagsIcon.Images.SetKeyName(78, "gb.gif");
            this.FlagsIcon.Images.SetKeyName(79, "gd.gif");
            this.FlagsIcon.Images.SetKeyName(80, "ge.gif");
            this.FlagsIcon.Images.SetKeyName(81, "gf.gif");
            this.FlagsIcon.Images.SetKeyName(82, "gh.gif");
            this.FlagsIcon.Images.SetKeyName(83, "gi.gif");
            this.FlagsIcon.Images.SetKeyName(84, "gl.gif");
            this.FlagsIcon.Images.SetKeyName(85, "gm.gif");
            this.FlagsIcon.Images.SetKeyName(86, "gn.gif");
            this.FlagsIcon.Images.SetKeyName(87, "gp.gif");
            this.FlagsIcon.Images.SetKeyName(88, "gq.gif");
            this.FlagsIcon.Images.SetKeyName(89, "gr.gif");
            this.FlagsIcon.Images.SetKeyName(90, "gs.gif");
            this.FlagsIcon.Images.SetKeyName(91, "gt.gif");
            this.FlagsIcon.Images.SetKeyName(92, "gu.gif");
            this.FlagsIcon.Images.SetKeyName(93, "gw.gif");
            this.FlagsIcon.Images.SetKeyName(94, "gy.gif");
            this.FlagsIcon.Images.SetKeyName(95, "hk.gif");
            this.FlagsIcon.Images.SetKeyName(96, "hm.gif");
            this.FlagsIcon.Images.SetKeyName(97, "hn.gif");
            this.FlagsIcon.Images.SetKeyName(98, "hr.gif");
            this.FlagsIcon.Images.SetKeyName(99, "ht.gif");
            this.FlagsIcon.Images.SetKeyName(100, "hu.gif");
            this.FlagsIcon.Images.SetKeyName(101, "id.gif");
            this.FlagsIcon.Images.SetKeyName(102, "ie.gif");
            this.FlagsIcon.Images.SetKeyName(103, "il.gif");
            this.FlagsIcon.Images.SetKeyName(104, "in.gif");
            this.FlagsIcon.Images.SetKeyName(105, "io.gif");
            this.FlagsIcon.Images.SetKeyName(106, "iq.gif");
            this.FlagsIcon.Images.SetKeyName(107, "ir.gif");
            this.FlagsIcon.Images.SetKeyName(108, "is.gif");
            this.FlagsIcon.Images.SetKeyName(109, "it.gif");
            this.FlagsIcon.Images.SetKeyName(110, "jm.gif");
            this.FlagsIcon.Images.SetKeyName(111, "jo.gif");
            this.FlagsIcon.Images.SetKeyName(112, "jp.gif");
            this.FlagsIcon.Images.SetKeyName(113, "ke.gif");
            this.FlagsIcon.Images.SetKeyName(114, "kg.gif");
            this.FlagsIcon.Images.SetKeyName(115, "kh.gif");
            this.FlagsIcon.Images.SetKeyName(116, "ki.gif");
            this.FlagsIcon.Images.SetKeyName(117, "km.gif");
            this.FlagsIcon.Images.SetKeyName(118, "kn.gif");
            this.FlagsIcon.Images.SetKeyName(119, "kp.gif");
            this.FlagsIcon.Images.SetKeyName(120, "kr.gif");
            this.FlagsIcon.Images.SetKeyName(121, "kw.gif");
            this.FlagsIcon.Images.SetKeyName(122, "ky.gif");
            this.FlagsIcon.Images.SetKeyName(123, "kz.gif");
            this.FlagsIcon.Images.SetKeyName(124, "la.gif");
            this.FlagsIcon.Images.SetKeyName(125, "lb.gif");
            this.FlagsIcon.Images.SetKeyName(126, "lc.gif");
            this.FlagsIcon.Images.SetKeyName(127, "li.gif");
            this.FlagsIcon.Images.SetKeyName(128, "lk.gif");
            this.FlagsIcon.Images.SetKeyName(129, "lr.gif");
            this.FlagsIcon.Images.SetKeyName(130, "ls.gif");
            this.FlagsIcon.Images.SetKeyName(131, "lt.gif");
            this.FlagsIcon.Images.SetKeyName(132, "lu.gif");
            this.FlagsIcon.Images.SetKeyName(133, "lv.gif");
            this.FlagsIcon.Images.SetKeyName(134, "ly.gif");
            this.FlagsIcon.Images.SetKeyName(135, "ma.gif");
            this.FlagsIcon.Images.SetKeyName(136, "mc.gif");
            this.FlagsIcon.Images.SetKeyName(137, "md.gif");
            this.FlagsIcon.Images.SetKeyName(138, "me.gif");
            this.FlagsIcon.Images.SetKeyName(139, "mg.gif");
            this.FlagsIcon.Images.SetKeyName(140, "mh.gif");
            this.FlagsIcon.Images.SetKeyName(141, "mk.gif");
            this.FlagsIcon.Images.SetKeyName(142, "ml.gif");
            this.FlagsIcon.Images.SetKeyName(143, "mm.gif");
            this.FlagsIcon.Images.SetKeyName(144, "mn.gif");
            this.FlagsIcon.Images.SetKeyName(145, "mo.gif");
            this.FlagsIcon.Images.SetKeyName(146, "mp.gif");
            this.FlagsIcon.Images.SetKeyName(147, "mq.gif");
            this.FlagsIcon.Images.SetKeyName(148, "mr.gif");
            this.FlagsIcon.Images.SetKeyName(149, "ms.gif");
            this.FlagsIcon.Images.SetKeyName(150, "mt.gif");
            this.FlagsIcon.Images.SetKeyName(151, "mu.gif");
            this.FlagsIcon.Images.SetKeyName(152, "mv.gif");
            this.FlagsIcon.Images.SetKeyName(153, "mw.gif");
            this.FlagsIcon.Images.SetKeyName(154, "mx.gif");
            this.FlagsIcon.Images.SetKeyName(155, "my.gif");
            this.FlagsIcon.Images.SetKeyName(156, "mz.gif");
            this.FlagsIcon.Images.SetKeyName(157, "na.gif");
            this.FlagsIcon.Images.SetKeyName(158, "nc.gif");
            this.FlagsIcon.Images.SetKeyName(159, "ne.gif");
            this.FlagsIcon.Images.SetKeyName(160, "nf.gif");
            this.FlagsIcon.Images.SetKeyName(161, "ng.gif");
            this.FlagsIcon.Images.SetKeyName(162, "ni.gif");
            this.FlagsIcon.Images.SetKeyName(163, "nl.gif");
            this.FlagsIcon.Images.SetKeyName(164, "no.gif");
            this.FlagsIcon.Images.SetKeyName(165, "np.gif");
            this.FlagsIcon.Images.SetKeyName(166, "nr.gif");
            this.FlagsIcon.Images.SetKeyName(167, "nu.gif");
            this.FlagsIcon.Images.SetKeyName(168, "nz.gif");
            this.FlagsIcon.Images.SetKeyName(169, "om.gif");
            this.FlagsIcon.Images.SetKeyName(170, "pa.gif");
            this.FlagsIcon.Images.SetKeyName(171, "pe.gif");
            this.FlagsIcon.Images.SetKeyName(172, "pf.gif");
            this.FlagsIcon.Images.SetKeyName(173, "pg.gif");
            this.FlagsIcon.Images.SetKeyName(174, "ph.gif");
            this.FlagsIcon.Images.SetKeyName(175, "pk.gif");
            this.FlagsIcon.Images.SetKeyName(176, "pl.gif");
            this.FlagsIcon.Images.SetKeyName(177, "pm.gif");
            this.FlagsIcon.Images.SetKeyName(178, "pn.gif");
            this.FlagsIcon.Images.SetKeyName(179, "pr.gif");
            this.FlagsIcon.Images.SetKeyName(180, "ps.gif");
            this.FlagsIcon.Images.SetKeyName(181, "pt.gif");
            this.FlagsIcon.Images.SetKeyName(182, "pw.gif");
            this.FlagsIcon.Images.SetKeyName(183, "py.gif");
            this.FlagsIcon.Images.SetKeyName(184, "qa.gif");
            this.FlagsIcon.Images.SetKeyName(185, "re.gif");
            this.FlagsIcon.Images.SetKeyName(186, "ro.gif");
            this.FlagsIcon.Images.SetKeyName(187, "rs.gif");
            this.FlagsIcon.Images.SetKeyName(188, "ru.gif");
            this.FlagsIcon.Images.SetKeyName(189, "rw.gif");
            this.FlagsIcon.Images.SetKeyName(190, "sa.gif");
            this.FlagsIcon.Images.SetKeyName(191, "sb.gif");
            this.FlagsIcon.Images.SetKeyName(192, "sc.gif");
            this.FlagsIcon.Images.SetKeyName(193, "scotland.gif");
            this.FlagsIcon.Images.SetKeyName(194, "sd.gif");
            this.FlagsIcon.Images.SetKeyName(195, "se.gif");
            this.FlagsIcon.Images.SetKeyName(196, "sg.gif");
            this.FlagsIcon.Images.SetKeyName(197, "sh.gif");
            this.FlagsIcon.Images.SetKeyName(198, "si.gif");
            this.FlagsIcon.Images.SetKeyName(199, "sj.gif");
            this.FlagsIcon.Images.SetKeyName(200, "sk.gif");
            this.FlagsIcon.Images.SetKeyName(201, "sl.gif");
            this.FlagsIcon.Images.SetKeyName(202, "sm.gif");
            this.FlagsIcon.Images.SetKeyName(203, "sn.gif");
            this.FlagsIcon.Images.SetKeyName(204, "so.gif");
            this.FlagsIcon.Images.SetKeyName(205, "sr.gif");
            this.FlagsIcon.Images.SetKeyName(206, "st.gif");
            this.FlagsIcon.Images.SetKeyName(207, "sv.gif");
            this.FlagsIcon.Images.SetKeyName(208, "sy.gif");
            this.FlagsIcon.Images.SetKeyName(209, "sz.gif");
            this.FlagsIcon.Images.SetKeyName(210, "tc.gif");
            this.FlagsIcon.Images.SetKeyName(211, "td.gif");
            this.FlagsIcon.Images.SetKeyName(212, "tf.gif");
            this.FlagsIcon.Images.SetKeyName(213, "tg.gif");
            this.FlagsIcon.Images.SetKeyName(214, "th.gif");
            this.FlagsIcon.Images.SetKeyName(215, "tj.gif");
            this.FlagsIcon.Images.SetKeyName(216, "tk.gif");
            this.FlagsIcon.Images.SetKeyName(217, "tl.gif");
            this.FlagsIcon.Images.SetKeyName(218, "tm.gif");
            this.FlagsIcon.Images.SetKeyName(219, "tn.gif");
            this.FlagsIcon.Images.SetKeyName(220, "to.gif");
            this.FlagsIcon.Images.SetKeyName(221, "tr.gif");
            this.FlagsIcon.Images.SetKeyName(222, "tt.gif");
            this.FlagsIcon.Images.SetKeyName(223, "tv.gif");
            this.FlagsIcon.Images.SetKeyName(224, "tw.gif");
            this.FlagsIcon.Images.SetKeyName(225, "tz.gif");
            this.FlagsIcon.Images.SetKeyName(226, "ua.gif");
            this.FlagsIcon.Images.SetKeyName(227, "ug.gif");
            this.FlagsIcon.Images.SetKeyName(228, "um.gif");
            this.FlagsIcon.Images.SetKeyName(229, "us.gif");
            this.FlagsIcon.Images.SetKeyName(230, "uy.gif");
            this.FlagsIcon.Images.SetKeyName(231, "uz.gif");
            this.FlagsIcon.Images.SetKeyName(232, "va.gif");
            this.FlagsIcon.Images.SetKeyName(233, "vc.gif");
            this.FlagsIcon.Images.SetKeyName(234, "ve.gif");
            this.FlagsIcon.Images.SetKeyName(235, "vg.gif");
            this.FlagsIcon.Images.SetKeyName(236, "vi.gif");
            this.FlagsIcon.Images.SetKeyName(237, "vn.gif");
            this.FlagsIcon.Images.SetKeyName(238, "vu.gif");
            this.FlagsIcon.Images.SetKeyName(239, "wales.gif");
            this.FlagsIcon.Images.SetKeyName(240, "wf.gif");
            this.FlagsIcon.Images.SetKeyName(241, "ws.gif");
            this.FlagsIcon.Images.SetKeyName(242, "ye.gif");
            this.FlagsIcon.Images.SetKeyName(243, "yt.gif");
            this.FlagsIcon.Images.SetKeyName(244, "za.gif");
            this.FlagsIcon.Images.SetKeyName(245, "zm.gif");
            this.FlagsIcon.Images.SetKeyName(246, "zw.gif");
            this.FlagsIcon.Images.SetKeyName(247, "en.gif");
            // 
            // DataBaseComboBox
            // 
            this.DataBaseComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.DataBaseComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.DataBaseComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.DataBaseComboBox.FormattingEnabled = true;
            this.DataBaseComboBox.ImageList = this.DyskiIkony;
            this.DataBaseComboBox.Location = new System.Drawing.Point(1, 6);
            this.DataBaseComboBox.Name = "DataBaseComboBox";
            this.DataBaseComboBox.Size = new System.Drawing.Size(591, 21);
            this.DataBaseComboBox.TabIndex = 11;
            this.DataBaseComboBox.SelectedIndexChanged += new System.EventHandler(this.comboBoxEx1_SelectedIndexChanged);
            // 
            // combo_Flags
            // 
            this.combo_Flags.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.combo_Flags.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.combo_Flags.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combo_Flags.FormattingEnabled = true;
            this.combo_Flags.ImageList = this.FlagsIcon;
            this.combo_Flags.Location = new System.Drawing.Point(598, 6);
            this.combo_Flags.Name = "combo_Flags";
            this.combo_Flags.Size = new System.Drawing.Size(99, 21);
            this.combo_Flags.TabIndex = 12;
            this.combo_Flags.SelectedIndexChanged += new System.EventHandler(this.combo_Flags_SelectedIndexChanged);
            // 
            // PAA_Panel_Control
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.Controls.Add(this.DataBaseComboBox);
            this.Controls.Add(this.combo_Flags);
            this.Controls.Add(this.Ustawienia);
            this.Controls.Add(this.HELP);
            this.Controls.Add(this.SyncButton);
            this.Name = "PAA_Panel_Control";
            this.Size = new System.Drawing.Size(821, 33);
            this.Load += new System.EventHandler(this.PAA_Panel_Control_Load);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button HELP;
        private System.Windows.Forms.Button SyncButton;
        private System.Windows.Forms.Button Ustawienia;
        public MidaNo.ComboBoxEx DataBaseComboBox;
        private MidaNo.ComboBoxEx combo_Flags;
        private System.Windows.Forms.ImageList DyskiIkony;
        public System.Windows.Forms.ImageList FlagsIcon;
    }
}
