namespace Velnovik.Netlicious
{
	partial class Frame
	{
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Frame));
			this.splitContainerControlHorizontal = new DevExpress.XtraEditors.SplitContainerControl();
			this.gridControlTags = new DevExpress.XtraGrid.GridControl();
			this.tagBindingSource = new System.Windows.Forms.BindingSource(this.components);
			this.gridViewTags = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.gridColumnTagId = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumnTagName = new DevExpress.XtraGrid.Columns.GridColumn();
			this.toolTipController = new DevExpress.Utils.ToolTipController(this.components);
			this.splitContainerControlVertical = new DevExpress.XtraEditors.SplitContainerControl();
			this.gridControlPosts = new DevExpress.XtraGrid.GridControl();
			this.postBindingSource = new System.Windows.Forms.BindingSource(this.components);
			this.deliciousDataSet = new Velnovik.Netlicious.Foundry.DeliciousDataSet();
			this.gridViewPosts = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.gridColumnPostId = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumnPostShared = new DevExpress.XtraGrid.Columns.GridColumn();
			this.repositoryItemImageComboBoxPrivate = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
			this.imageListPrivate = new System.Windows.Forms.ImageList(this.components);
			this.gridColumnPostDescription = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumnPostExtended = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumnPostUrl = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumnPostHash = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumnPostTime = new DevExpress.XtraGrid.Columns.GridColumn();
			this.webBrowser = new System.Windows.Forms.WebBrowser();
			this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
			this.barManager = new DevExpress.XtraBars.BarManager(this.components);
			this.barMainMenu = new DevExpress.XtraBars.Bar();
			this.barSubItemFile = new DevExpress.XtraBars.BarSubItem();
			this.barLargeButtonItemNewPost = new DevExpress.XtraBars.BarLargeButtonItem();
			this.barLargeButtonItemNewPostFromFirefox = new DevExpress.XtraBars.BarLargeButtonItem();
			this.barLargeButtonItemNewPostFromIE = new DevExpress.XtraBars.BarLargeButtonItem();
			this.barLargeButtonItemOpenPost = new DevExpress.XtraBars.BarLargeButtonItem();
			this.barLargeButtonItemGoToDelicious = new DevExpress.XtraBars.BarLargeButtonItem();
			this.barSubItemExport = new DevExpress.XtraBars.BarSubItem();
			this.barLargeButtonItemExportHtml = new DevExpress.XtraBars.BarLargeButtonItem();
			this.barLargeButtonItemExportXml = new DevExpress.XtraBars.BarLargeButtonItem();
			this.barLargeButtonItemWorkOffline = new DevExpress.XtraBars.BarLargeButtonItem();
			this.barLargeButtonItemExit = new DevExpress.XtraBars.BarLargeButtonItem();
			this.barSubItemEdit = new DevExpress.XtraBars.BarSubItem();
			this.barLargeButtonItemCopyUrl = new DevExpress.XtraBars.BarLargeButtonItem();
			this.barLargeButtonItemEditPost = new DevExpress.XtraBars.BarLargeButtonItem();
			this.barLargeButtonItemDeletePost = new DevExpress.XtraBars.BarLargeButtonItem();
			this.barLargeButtonItemEditTag = new DevExpress.XtraBars.BarLargeButtonItem();
			this.barLargeButtonItemPreferences = new DevExpress.XtraBars.BarLargeButtonItem();
			this.barSubItemView = new DevExpress.XtraBars.BarSubItem();
			this.barLargeButtonItemShowAllPosts = new DevExpress.XtraBars.BarLargeButtonItem();
			this.barLargeButtonItemShowOnlyPrivatePosts = new DevExpress.XtraBars.BarLargeButtonItem();
			this.barLargeButtonItemShowOnlyPublicPosts = new DevExpress.XtraBars.BarLargeButtonItem();
			this.barLargeButtonItemToggleWebPreview = new DevExpress.XtraBars.BarLargeButtonItem();
			this.barLargeButtonItemRefreshData = new DevExpress.XtraBars.BarLargeButtonItem();
			this.barSubItemHelp = new DevExpress.XtraBars.BarSubItem();
			this.barLargeButtonItemHelp = new DevExpress.XtraBars.BarLargeButtonItem();
			this.barLargeButtonItemDonate = new DevExpress.XtraBars.BarLargeButtonItem();
			this.barLargeButtonItemSubmitFeedback = new DevExpress.XtraBars.BarLargeButtonItem();
			this.barLargeButtonItemCheckForUdates = new DevExpress.XtraBars.BarLargeButtonItem();
			this.barLargeButtonItemAbout = new DevExpress.XtraBars.BarLargeButtonItem();
			this.barButtonBar = new DevExpress.XtraBars.Bar();
			this.barStaticItemTopSpacer = new DevExpress.XtraBars.BarStaticItem();
			this.barStaticItemTopSpacer2 = new DevExpress.XtraBars.BarStaticItem();
			this.barEditItemSearch = new DevExpress.XtraBars.BarEditItem();
			this.repositoryItemButtonEditSearch = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
			this.barStatusBar = new DevExpress.XtraBars.Bar();
			this.barStaticItemUrlSpacer = new DevExpress.XtraBars.BarStaticItem();
			this.barStaticItemUrl = new DevExpress.XtraBars.BarStaticItem();
			this.barAndDockingController = new DevExpress.XtraBars.BarAndDockingController(this.components);
			this.barLargeButtonItemOpenNetlicious = new DevExpress.XtraBars.BarLargeButtonItem();
			this.timerRefreshDeliciousData = new System.Windows.Forms.Timer(this.components);
			this.timerCheckForNetliciousUpdates = new System.Windows.Forms.Timer(this.components);
			this.popupMenuPosts = new DevExpress.XtraBars.PopupMenu(this.components);
			this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
			this.popupMenuTags = new DevExpress.XtraBars.PopupMenu(this.components);
			this.notifyIcon = new System.Windows.Forms.NotifyIcon(this.components);
			this.popupMenuNotifyIcon = new DevExpress.XtraBars.PopupMenu(this.components);
			((System.ComponentModel.ISupportInitialize)(this.splitContainerControlHorizontal)).BeginInit();
			this.splitContainerControlHorizontal.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.gridControlTags)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.tagBindingSource)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridViewTags)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.splitContainerControlVertical)).BeginInit();
			this.splitContainerControlVertical.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.gridControlPosts)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.postBindingSource)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.deliciousDataSet)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridViewPosts)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBoxPrivate)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.barManager)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEditSearch)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.barAndDockingController)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.popupMenuPosts)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.popupMenuTags)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.popupMenuNotifyIcon)).BeginInit();
			this.SuspendLayout();
			// 
			// splitContainerControlHorizontal
			// 
			this.splitContainerControlHorizontal.DataBindings.Add(new System.Windows.Forms.Binding("SplitterPosition", global::Velnovik.Netlicious.Properties.Settings.Default, "HorizontalSplitterPosition", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			resources.ApplyResources(this.splitContainerControlHorizontal, "splitContainerControlHorizontal");
			this.splitContainerControlHorizontal.Name = "splitContainerControlHorizontal";
			this.splitContainerControlHorizontal.Panel1.Controls.Add(this.gridControlTags);
			this.splitContainerControlHorizontal.Panel1.MinSize = 100;
			resources.ApplyResources(this.splitContainerControlHorizontal.Panel1, "splitContainerControlHorizontal.Panel1");
			this.splitContainerControlHorizontal.Panel2.Controls.Add(this.splitContainerControlVertical);
			this.splitContainerControlHorizontal.Panel2.MinSize = 100;
			resources.ApplyResources(this.splitContainerControlHorizontal.Panel2, "splitContainerControlHorizontal.Panel2");
			this.splitContainerControlHorizontal.SplitterPosition = global::Velnovik.Netlicious.Properties.Settings.Default.HorizontalSplitterPosition;
			this.toolTipController.SetSuperTip(this.splitContainerControlHorizontal, null);
			// 
			// gridControlTags
			// 
			this.gridControlTags.DataSource = this.tagBindingSource;
			resources.ApplyResources(this.gridControlTags, "gridControlTags");
			this.gridControlTags.EmbeddedNavigator.Name = "";
			this.gridControlTags.LookAndFeel.UseDefaultLookAndFeel = false;
			this.gridControlTags.LookAndFeel.UseWindowsXPTheme = true;
			this.gridControlTags.MainView = this.gridViewTags;
			this.gridControlTags.Name = "gridControlTags";
			this.gridControlTags.ToolTipController = this.toolTipController;
			this.gridControlTags.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
				this.gridViewTags});
			this.gridControlTags.Resize += new System.EventHandler(this.gridControlTags_Resize);
			this.gridControlTags.MouseUp += new System.Windows.Forms.MouseEventHandler(this.gridControlTags_MouseUp);
			// 
			// gridViewTags
			// 
			this.gridViewTags.Appearance.HeaderPanel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.gridViewTags.Appearance.HeaderPanel.Options.UseFont = true;
			this.gridViewTags.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
				this.gridColumnTagId,
				this.gridColumnTagName});
			this.gridViewTags.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.None;
			this.gridViewTags.GridControl = this.gridControlTags;
			this.gridViewTags.Name = "gridViewTags";
			this.gridViewTags.OptionsBehavior.AllowIncrementalSearch = true;
			this.gridViewTags.OptionsBehavior.Editable = false;
			this.gridViewTags.OptionsCustomization.AllowColumnMoving = false;
			this.gridViewTags.OptionsCustomization.AllowFilter = false;
			this.gridViewTags.OptionsCustomization.AllowSort = false;
			this.gridViewTags.OptionsDetail.AllowZoomDetail = false;
			this.gridViewTags.OptionsDetail.EnableMasterViewMode = false;
			this.gridViewTags.OptionsDetail.ShowDetailTabs = false;
			this.gridViewTags.OptionsDetail.SmartDetailExpand = false;
			this.gridViewTags.OptionsDetail.SmartDetailExpandButtonMode = DevExpress.XtraGrid.Views.Grid.DetailExpandButtonMode.CheckAllDetails;
			this.gridViewTags.OptionsFilter.AllowColumnMRUFilterList = false;
			this.gridViewTags.OptionsFilter.AllowMRUFilterList = false;
			this.gridViewTags.OptionsLayout.StoreDataSettings = false;
			this.gridViewTags.OptionsLayout.StoreVisualOptions = false;
			this.gridViewTags.OptionsMenu.EnableColumnMenu = false;
			this.gridViewTags.OptionsMenu.EnableFooterMenu = false;
			this.gridViewTags.OptionsMenu.EnableGroupPanelMenu = false;
			this.gridViewTags.OptionsSelection.EnableAppearanceFocusedCell = false;
			this.gridViewTags.OptionsSelection.EnableAppearanceHideSelection = false;
			this.gridViewTags.OptionsSelection.MultiSelect = true;
			this.gridViewTags.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
			this.gridViewTags.OptionsView.ShowGroupPanel = false;
			this.gridViewTags.OptionsView.ShowHorzLines = false;
			this.gridViewTags.OptionsView.ShowIndicator = false;
			this.gridViewTags.OptionsView.ShowVertLines = false;
			this.gridViewTags.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gridViewTags_FocusedRowChanged);
			this.gridViewTags.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(this.gridViewTags_SelectionChanged);
			this.gridViewTags.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.gridViewTags_CustomDrawCell);
			this.gridViewTags.CustomDrawColumnHeader += new DevExpress.XtraGrid.Views.Grid.ColumnHeaderCustomDrawEventHandler(this.gridViewTags_CustomDrawColumnHeader);
			// 
			// gridColumnTagId
			// 
			resources.ApplyResources(this.gridColumnTagId, "gridColumnTagId");
			this.gridColumnTagId.FieldName = "TagId";
			this.gridColumnTagId.Name = "gridColumnTagId";
			// 
			// gridColumnTagName
			// 
			resources.ApplyResources(this.gridColumnTagName, "gridColumnTagName");
			this.gridColumnTagName.FieldName = "Name";
			this.gridColumnTagName.Name = "gridColumnTagName";
			// 
			// toolTipController
			// 
			this.toolTipController.GetActiveObjectInfo += new DevExpress.Utils.ToolTipControllerGetActiveObjectInfoEventHandler(this.toolTipController_GetActiveObjectInfo);
			// 
			// splitContainerControlVertical
			// 
			this.splitContainerControlVertical.DataBindings.Add(new System.Windows.Forms.Binding("SplitterPosition", global::Velnovik.Netlicious.Properties.Settings.Default, "VerticalSplitterPosition", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			resources.ApplyResources(this.splitContainerControlVertical, "splitContainerControlVertical");
			this.splitContainerControlVertical.Horizontal = false;
			this.splitContainerControlVertical.Name = "splitContainerControlVertical";
			this.splitContainerControlVertical.Panel1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.splitContainerControlVertical.Panel1.Controls.Add(this.gridControlPosts);
			resources.ApplyResources(this.splitContainerControlVertical.Panel1, "splitContainerControlVertical.Panel1");
			this.splitContainerControlVertical.Panel2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.splitContainerControlVertical.Panel2.Controls.Add(this.webBrowser);
			resources.ApplyResources(this.splitContainerControlVertical.Panel2, "splitContainerControlVertical.Panel2");
			this.splitContainerControlVertical.SplitterPosition = global::Velnovik.Netlicious.Properties.Settings.Default.VerticalSplitterPosition;
			this.toolTipController.SetSuperTip(this.splitContainerControlVertical, null);
			// 
			// gridControlPosts
			// 
			this.gridControlPosts.DataSource = this.postBindingSource;
			resources.ApplyResources(this.gridControlPosts, "gridControlPosts");
			this.gridControlPosts.EmbeddedNavigator.Name = "";
			this.gridControlPosts.LookAndFeel.UseDefaultLookAndFeel = false;
			this.gridControlPosts.LookAndFeel.UseWindowsXPTheme = true;
			this.gridControlPosts.MainView = this.gridViewPosts;
			this.gridControlPosts.Name = "gridControlPosts";
			this.gridControlPosts.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
				this.repositoryItemImageComboBoxPrivate});
			this.gridControlPosts.ToolTipController = this.toolTipController;
			this.gridControlPosts.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
				this.gridViewPosts});
			this.gridControlPosts.DoubleClick += new System.EventHandler(this.gridControlPosts_DoubleClick);
			this.gridControlPosts.MouseUp += new System.Windows.Forms.MouseEventHandler(this.gridControlPosts_MouseUp);
			// 
			// postBindingSource
			// 
			this.postBindingSource.DataMember = "Post";
			this.postBindingSource.DataSource = this.deliciousDataSet;
			// 
			// deliciousDataSet
			// 
			this.deliciousDataSet.DataSetName = "DeliciousDataSet";
			this.deliciousDataSet.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
			// 
			// gridViewPosts
			// 
			this.gridViewPosts.Appearance.HeaderPanel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.gridViewPosts.Appearance.HeaderPanel.Options.UseFont = true;
			this.gridViewPosts.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
				this.gridColumnPostId,
				this.gridColumnPostShared,
				this.gridColumnPostDescription,
				this.gridColumnPostExtended,
				this.gridColumnPostUrl,
				this.gridColumnPostHash,
				this.gridColumnPostTime});
			this.gridViewPosts.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.None;
			this.gridViewPosts.GridControl = this.gridControlPosts;
			this.gridViewPosts.Name = "gridViewPosts";
			this.gridViewPosts.OptionsBehavior.AllowIncrementalSearch = true;
			this.gridViewPosts.OptionsBehavior.Editable = false;
			this.gridViewPosts.OptionsCustomization.AllowColumnMoving = false;
			this.gridViewPosts.OptionsCustomization.AllowFilter = false;
			this.gridViewPosts.OptionsCustomization.AllowGroup = false;
			this.gridViewPosts.OptionsDetail.AllowZoomDetail = false;
			this.gridViewPosts.OptionsDetail.EnableMasterViewMode = false;
			this.gridViewPosts.OptionsDetail.ShowDetailTabs = false;
			this.gridViewPosts.OptionsDetail.SmartDetailExpand = false;
			this.gridViewPosts.OptionsDetail.SmartDetailExpandButtonMode = DevExpress.XtraGrid.Views.Grid.DetailExpandButtonMode.CheckAllDetails;
			this.gridViewPosts.OptionsFilter.AllowColumnMRUFilterList = false;
			this.gridViewPosts.OptionsFilter.AllowMRUFilterList = false;
			this.gridViewPosts.OptionsLayout.StoreDataSettings = false;
			this.gridViewPosts.OptionsLayout.StoreVisualOptions = false;
			this.gridViewPosts.OptionsMenu.EnableColumnMenu = false;
			this.gridViewPosts.OptionsMenu.EnableFooterMenu = false;
			this.gridViewPosts.OptionsMenu.EnableGroupPanelMenu = false;
			this.gridViewPosts.OptionsSelection.EnableAppearanceFocusedCell = false;
			this.gridViewPosts.OptionsSelection.EnableAppearanceHideSelection = false;
			this.gridViewPosts.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
			this.gridViewPosts.OptionsView.ShowGroupPanel = false;
			this.gridViewPosts.OptionsView.ShowHorzLines = false;
			this.gridViewPosts.OptionsView.ShowIndicator = false;
			this.gridViewPosts.OptionsView.ShowVertLines = false;
			this.gridViewPosts.PreviewIndent = 40;
			this.gridViewPosts.PreviewLineCount = 1;
			this.gridViewPosts.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
				new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.gridColumnPostTime, DevExpress.Data.ColumnSortOrder.Descending)});
			this.gridViewPosts.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gridViewPosts_FocusedRowChanged);
			this.gridViewPosts.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.gridViewPosts_CustomDrawCell);
			this.gridViewPosts.CalcPreviewText += new DevExpress.XtraGrid.Views.Grid.CalcPreviewTextEventHandler(this.gridViewPosts_CalcPreviewText);
			this.gridViewPosts.CustomDrawColumnHeader += new DevExpress.XtraGrid.Views.Grid.ColumnHeaderCustomDrawEventHandler(this.gridViewPosts_CustomDrawColumnHeader);
			// 
			// gridColumnPostId
			// 
			resources.ApplyResources(this.gridColumnPostId, "gridColumnPostId");
			this.gridColumnPostId.FieldName = "PostId";
			this.gridColumnPostId.Name = "gridColumnPostId";
			this.gridColumnPostId.OptionsColumn.AllowIncrementalSearch = false;
			// 
			// gridColumnPostShared
			// 
			this.gridColumnPostShared.ColumnEdit = this.repositoryItemImageComboBoxPrivate;
			this.gridColumnPostShared.Name = "gridColumnPostShared";
			this.gridColumnPostShared.OptionsColumn.AllowIncrementalSearch = false;
			this.gridColumnPostShared.OptionsColumn.AllowMove = false;
			this.gridColumnPostShared.OptionsColumn.AllowSize = false;
			this.gridColumnPostShared.OptionsColumn.FixedWidth = true;
			this.gridColumnPostShared.OptionsColumn.ReadOnly = true;
			this.gridColumnPostShared.OptionsColumn.ShowCaption = false;
			resources.ApplyResources(this.gridColumnPostShared, "gridColumnPostShared");
			// 
			// repositoryItemImageComboBoxPrivate
			// 
			resources.ApplyResources(this.repositoryItemImageComboBoxPrivate, "repositoryItemImageComboBoxPrivate");
			this.repositoryItemImageComboBoxPrivate.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
				new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.repositoryItemImageComboBoxPrivate.GlyphAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.repositoryItemImageComboBoxPrivate.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] {
				new DevExpress.XtraEditors.Controls.ImageComboBoxItem("Private", false, 0)});
			this.repositoryItemImageComboBoxPrivate.LargeImages = this.imageListPrivate;
			this.repositoryItemImageComboBoxPrivate.Name = "repositoryItemImageComboBoxPrivate";
			// 
			// imageListPrivate
			// 
			this.imageListPrivate.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListPrivate.ImageStream")));
			this.imageListPrivate.TransparentColor = System.Drawing.Color.Transparent;
			this.imageListPrivate.Images.SetKeyName(0, "lock_16.png");
			// 
			// gridColumnPostDescription
			// 
			resources.ApplyResources(this.gridColumnPostDescription, "gridColumnPostDescription");
			this.gridColumnPostDescription.FieldName = "Description";
			this.gridColumnPostDescription.Name = "gridColumnPostDescription";
			// 
			// gridColumnPostExtended
			// 
			resources.ApplyResources(this.gridColumnPostExtended, "gridColumnPostExtended");
			this.gridColumnPostExtended.FieldName = "Extended";
			this.gridColumnPostExtended.Name = "gridColumnPostExtended";
			this.gridColumnPostExtended.OptionsColumn.AllowIncrementalSearch = false;
			// 
			// gridColumnPostUrl
			// 
			resources.ApplyResources(this.gridColumnPostUrl, "gridColumnPostUrl");
			this.gridColumnPostUrl.FieldName = "Url";
			this.gridColumnPostUrl.Name = "gridColumnPostUrl";
			this.gridColumnPostUrl.OptionsColumn.AllowIncrementalSearch = false;
			// 
			// gridColumnPostHash
			// 
			resources.ApplyResources(this.gridColumnPostHash, "gridColumnPostHash");
			this.gridColumnPostHash.FieldName = "Hash";
			this.gridColumnPostHash.Name = "gridColumnPostHash";
			this.gridColumnPostHash.OptionsColumn.AllowIncrementalSearch = false;
			// 
			// gridColumnPostTime
			// 
			resources.ApplyResources(this.gridColumnPostTime, "gridColumnPostTime");
			this.gridColumnPostTime.DisplayFormat.FormatString = "f";
			this.gridColumnPostTime.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
			this.gridColumnPostTime.FieldName = "Time";
			this.gridColumnPostTime.Name = "gridColumnPostTime";
			this.gridColumnPostTime.OptionsColumn.AllowIncrementalSearch = false;
			// 
			// webBrowser
			// 
			resources.ApplyResources(this.webBrowser, "webBrowser");
			this.webBrowser.IsWebBrowserContextMenuEnabled = false;
			this.webBrowser.MinimumSize = new System.Drawing.Size(20, 20);
			this.webBrowser.Name = "webBrowser";
			this.webBrowser.ScriptErrorsSuppressed = true;
			this.toolTipController.SetSuperTip(this.webBrowser, null);
			this.webBrowser.WebBrowserShortcutsEnabled = false;
			this.webBrowser.Navigating += new System.Windows.Forms.WebBrowserNavigatingEventHandler(this.webBrowser_Navigating);
			// 
			// barDockControls
			// 
			this.toolTipController.SetSuperTip(this.barDockControlTop, null);
			this.toolTipController.SetSuperTip(this.barDockControlBottom, null);
			this.toolTipController.SetSuperTip(this.barDockControlLeft, null);
			this.toolTipController.SetSuperTip(this.barDockControlRight, null);
			// 
			// barManager
			// 
			this.barManager.AllowCustomization = false;
			this.barManager.AllowMoveBarOnToolbar = false;
			this.barManager.AllowQuickCustomization = false;
			this.barManager.AllowShowToolbarsPopup = false;
			this.barManager.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
				this.barMainMenu,
				this.barButtonBar,
				this.barStatusBar});
			this.barManager.Controller = this.barAndDockingController;
			this.barManager.DockControls.Add(this.barDockControlTop);
			this.barManager.DockControls.Add(this.barDockControlBottom);
			this.barManager.DockControls.Add(this.barDockControlLeft);
			this.barManager.DockControls.Add(this.barDockControlRight);
			this.barManager.Form = this;
			this.barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
				this.barSubItemFile,
				this.barSubItemEdit,
				this.barSubItemView,
				this.barSubItemHelp,
				this.barLargeButtonItemHelp,
				this.barLargeButtonItemAbout,
				this.barLargeButtonItemExit,
				this.barLargeButtonItemRefreshData,
				this.barLargeButtonItemToggleWebPreview,
				this.barLargeButtonItemCopyUrl,
				this.barLargeButtonItemNewPost,
				this.barLargeButtonItemNewPostFromIE,
				this.barLargeButtonItemEditPost,
				this.barStaticItemUrl,
				this.barLargeButtonItemOpenPost,
				this.barLargeButtonItemDeletePost,
				this.barStaticItemUrlSpacer,
				this.barLargeButtonItemPreferences,
				this.barLargeButtonItemGoToDelicious,
				this.barLargeButtonItemShowAllPosts,
				this.barLargeButtonItemShowOnlyPrivatePosts,
				this.barLargeButtonItemShowOnlyPublicPosts,
				this.barLargeButtonItemNewPostFromFirefox,
				this.barStaticItemTopSpacer,
				this.barEditItemSearch,
				this.barLargeButtonItemSubmitFeedback,
				this.barLargeButtonItemCheckForUdates,
				this.barSubItemExport,
				this.barLargeButtonItemExportHtml,
				this.barLargeButtonItemExportXml,
				this.barLargeButtonItemWorkOffline,
				this.barLargeButtonItemEditTag,
				this.barLargeButtonItemOpenNetlicious,
				this.barLargeButtonItemDonate,
				this.barStaticItemTopSpacer2});
			this.barManager.MainMenu = this.barMainMenu;
			this.barManager.MaxItemId = 48;
			this.barManager.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
				this.repositoryItemButtonEditSearch});
			this.barManager.StatusBar = this.barStatusBar;
			// 
			// barMainMenu
			// 
			this.barMainMenu.BarItemHorzIndent = 10;
			this.barMainMenu.BarName = "Main Menu";
			this.barMainMenu.DockCol = 0;
			this.barMainMenu.DockRow = 0;
			this.barMainMenu.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
			this.barMainMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
				new DevExpress.XtraBars.LinkPersistInfo(this.barSubItemFile),
				new DevExpress.XtraBars.LinkPersistInfo(this.barSubItemEdit),
				new DevExpress.XtraBars.LinkPersistInfo(this.barSubItemView),
				new DevExpress.XtraBars.LinkPersistInfo(this.barSubItemHelp)});
			this.barMainMenu.OptionsBar.AllowQuickCustomization = false;
			this.barMainMenu.OptionsBar.DisableClose = true;
			this.barMainMenu.OptionsBar.DisableCustomization = true;
			this.barMainMenu.OptionsBar.DrawDragBorder = false;
			this.barMainMenu.OptionsBar.UseWholeRow = true;
			resources.ApplyResources(this.barMainMenu, "barMainMenu");
			// 
			// barSubItemFile
			// 
			resources.ApplyResources(this.barSubItemFile, "barSubItemFile");
			this.barSubItemFile.Id = 0;
			this.barSubItemFile.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
				new DevExpress.XtraBars.LinkPersistInfo(this.barLargeButtonItemNewPost),
				new DevExpress.XtraBars.LinkPersistInfo(this.barLargeButtonItemNewPostFromFirefox),
				new DevExpress.XtraBars.LinkPersistInfo(this.barLargeButtonItemNewPostFromIE),
				new DevExpress.XtraBars.LinkPersistInfo(this.barLargeButtonItemOpenPost, true),
				new DevExpress.XtraBars.LinkPersistInfo(this.barLargeButtonItemGoToDelicious, true),
				new DevExpress.XtraBars.LinkPersistInfo(this.barSubItemExport, true),
				new DevExpress.XtraBars.LinkPersistInfo(this.barLargeButtonItemWorkOffline, true),
				new DevExpress.XtraBars.LinkPersistInfo(this.barLargeButtonItemExit, true)});
			this.barSubItemFile.Name = "barSubItemFile";
			// 
			// barLargeButtonItemNewPost
			// 
			resources.ApplyResources(this.barLargeButtonItemNewPost, "barLargeButtonItemNewPost");
			this.barLargeButtonItemNewPost.Id = 13;
			this.barLargeButtonItemNewPost.ImageIndex = 0;
			this.barLargeButtonItemNewPost.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.N));
			this.barLargeButtonItemNewPost.LargeGlyph = global::Velnovik.Netlicious.Properties.Resources.add_24;
			this.barLargeButtonItemNewPost.LargeImageIndex = 0;
			this.barLargeButtonItemNewPost.Name = "barLargeButtonItemNewPost";
			this.barLargeButtonItemNewPost.ShowCaptionOnBar = false;
			this.barLargeButtonItemNewPost.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barLargeButtonItemNewPost_ItemClick);
			// 
			// barLargeButtonItemNewPostFromFirefox
			// 
			resources.ApplyResources(this.barLargeButtonItemNewPostFromFirefox, "barLargeButtonItemNewPostFromFirefox");
			this.barLargeButtonItemNewPostFromFirefox.Id = 34;
			this.barLargeButtonItemNewPostFromFirefox.ItemShortcut = new DevExpress.XtraBars.BarShortcut(((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift) | System.Windows.Forms.Keys.N)));
			this.barLargeButtonItemNewPostFromFirefox.Name = "barLargeButtonItemNewPostFromFirefox";
			this.barLargeButtonItemNewPostFromFirefox.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barLargeButtonItemNewPostFromFirefox_ItemClick);
			// 
			// barLargeButtonItemNewPostFromIE
			// 
			resources.ApplyResources(this.barLargeButtonItemNewPostFromIE, "barLargeButtonItemNewPostFromIE");
			this.barLargeButtonItemNewPostFromIE.Id = 14;
			this.barLargeButtonItemNewPostFromIE.Name = "barLargeButtonItemNewPostFromIE";
			this.barLargeButtonItemNewPostFromIE.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barLargeButtonItemNewPostFromIE_ItemClick);
			// 
			// barLargeButtonItemOpenPost
			// 
			resources.ApplyResources(this.barLargeButtonItemOpenPost, "barLargeButtonItemOpenPost");
			this.barLargeButtonItemOpenPost.Glyph = global::Velnovik.Netlicious.Properties.Resources.web_16;
			this.barLargeButtonItemOpenPost.Id = 18;
			this.barLargeButtonItemOpenPost.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.O));
			this.barLargeButtonItemOpenPost.LargeGlyph = global::Velnovik.Netlicious.Properties.Resources.web_24;
			this.barLargeButtonItemOpenPost.Name = "barLargeButtonItemOpenPost";
			this.barLargeButtonItemOpenPost.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barLargeButtonItemOpenPost_ItemClick);
			// 
			// barLargeButtonItemGoToDelicious
			// 
			resources.ApplyResources(this.barLargeButtonItemGoToDelicious, "barLargeButtonItemGoToDelicious");
			this.barLargeButtonItemGoToDelicious.Id = 30;
			this.barLargeButtonItemGoToDelicious.Name = "barLargeButtonItemGoToDelicious";
			this.barLargeButtonItemGoToDelicious.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barLargeButtonItemGoToDelicious_ItemClick);
			// 
			// barSubItemExport
			// 
			resources.ApplyResources(this.barSubItemExport, "barSubItemExport");
			this.barSubItemExport.Id = 39;
			this.barSubItemExport.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
				new DevExpress.XtraBars.LinkPersistInfo(this.barLargeButtonItemExportHtml),
				new DevExpress.XtraBars.LinkPersistInfo(this.barLargeButtonItemExportXml)});
			this.barSubItemExport.Name = "barSubItemExport";
			// 
			// barLargeButtonItemExportHtml
			// 
			resources.ApplyResources(this.barLargeButtonItemExportHtml, "barLargeButtonItemExportHtml");
			this.barLargeButtonItemExportHtml.Id = 40;
			this.barLargeButtonItemExportHtml.Name = "barLargeButtonItemExportHtml";
			this.barLargeButtonItemExportHtml.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barLargeButtonItemExportHtml_ItemClick);
			// 
			// barLargeButtonItemExportXml
			// 
			resources.ApplyResources(this.barLargeButtonItemExportXml, "barLargeButtonItemExportXml");
			this.barLargeButtonItemExportXml.Id = 41;
			this.barLargeButtonItemExportXml.Name = "barLargeButtonItemExportXml";
			this.barLargeButtonItemExportXml.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barLargeButtonItemExportXml_ItemClick);
			// 
			// barLargeButtonItemWorkOffline
			// 
			this.barLargeButtonItemWorkOffline.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
			resources.ApplyResources(this.barLargeButtonItemWorkOffline, "barLargeButtonItemWorkOffline");
			this.barLargeButtonItemWorkOffline.Down = global::Velnovik.Netlicious.Properties.Settings.Default.WorkOffline;
			this.barLargeButtonItemWorkOffline.Id = 42;
			this.barLargeButtonItemWorkOffline.Name = "barLargeButtonItemWorkOffline";
			this.barLargeButtonItemWorkOffline.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barLargeButtonItemWorkOffline_ItemClick);
			// 
			// barLargeButtonItemExit
			// 
			resources.ApplyResources(this.barLargeButtonItemExit, "barLargeButtonItemExit");
			this.barLargeButtonItemExit.Id = 6;
			this.barLargeButtonItemExit.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Q));
			this.barLargeButtonItemExit.Name = "barLargeButtonItemExit";
			this.barLargeButtonItemExit.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barLargeButtonItemExit_ItemClick);
			// 
			// barSubItemEdit
			// 
			resources.ApplyResources(this.barSubItemEdit, "barSubItemEdit");
			this.barSubItemEdit.Id = 1;
			this.barSubItemEdit.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
				new DevExpress.XtraBars.LinkPersistInfo(this.barLargeButtonItemCopyUrl),
				new DevExpress.XtraBars.LinkPersistInfo(this.barLargeButtonItemEditPost, true),
				new DevExpress.XtraBars.LinkPersistInfo(this.barLargeButtonItemDeletePost),
				new DevExpress.XtraBars.LinkPersistInfo(this.barLargeButtonItemEditTag, true),
				new DevExpress.XtraBars.LinkPersistInfo(this.barLargeButtonItemPreferences, true)});
			this.barSubItemEdit.Name = "barSubItemEdit";
			// 
			// barLargeButtonItemCopyUrl
			// 
			resources.ApplyResources(this.barLargeButtonItemCopyUrl, "barLargeButtonItemCopyUrl");
			this.barLargeButtonItemCopyUrl.Glyph = global::Velnovik.Netlicious.Properties.Resources.copy_16;
			this.barLargeButtonItemCopyUrl.Id = 12;
			this.barLargeButtonItemCopyUrl.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.C));
			this.barLargeButtonItemCopyUrl.Name = "barLargeButtonItemCopyUrl";
			this.barLargeButtonItemCopyUrl.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barLargeButtonItemCopyUrl_ItemClick);
			// 
			// barLargeButtonItemEditPost
			// 
			resources.ApplyResources(this.barLargeButtonItemEditPost, "barLargeButtonItemEditPost");
			this.barLargeButtonItemEditPost.Id = 15;
			this.barLargeButtonItemEditPost.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.E));
			this.barLargeButtonItemEditPost.LargeGlyph = global::Velnovik.Netlicious.Properties.Resources.edit_24;
			this.barLargeButtonItemEditPost.Name = "barLargeButtonItemEditPost";
			this.barLargeButtonItemEditPost.ShowCaptionOnBar = false;
			this.barLargeButtonItemEditPost.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barLargeButtonItemEditPost_ItemClick);
			// 
			// barLargeButtonItemDeletePost
			// 
			resources.ApplyResources(this.barLargeButtonItemDeletePost, "barLargeButtonItemDeletePost");
			this.barLargeButtonItemDeletePost.Id = 19;
			this.barLargeButtonItemDeletePost.ItemShortcut = new DevExpress.XtraBars.BarShortcut(System.Windows.Forms.Keys.Delete);
			this.barLargeButtonItemDeletePost.LargeGlyph = global::Velnovik.Netlicious.Properties.Resources.delete_24;
			this.barLargeButtonItemDeletePost.Name = "barLargeButtonItemDeletePost";
			this.barLargeButtonItemDeletePost.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barLargeButtonItemDeletePost_ItemClick);
			// 
			// barLargeButtonItemEditTag
			// 
			resources.ApplyResources(this.barLargeButtonItemEditTag, "barLargeButtonItemEditTag");
			this.barLargeButtonItemEditTag.Id = 43;
			this.barLargeButtonItemEditTag.Name = "barLargeButtonItemEditTag";
			this.barLargeButtonItemEditTag.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barLargeButtonItemEditTag_ItemClick);
			// 
			// barLargeButtonItemPreferences
			// 
			resources.ApplyResources(this.barLargeButtonItemPreferences, "barLargeButtonItemPreferences");
			this.barLargeButtonItemPreferences.Id = 29;
			this.barLargeButtonItemPreferences.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Oemcomma));
			this.barLargeButtonItemPreferences.Name = "barLargeButtonItemPreferences";
			this.barLargeButtonItemPreferences.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barLargeButtonItemPreferences_ItemClick);
			// 
			// barSubItemView
			// 
			resources.ApplyResources(this.barSubItemView, "barSubItemView");
			this.barSubItemView.Id = 2;
			this.barSubItemView.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
				new DevExpress.XtraBars.LinkPersistInfo(this.barLargeButtonItemShowAllPosts, true),
				new DevExpress.XtraBars.LinkPersistInfo(this.barLargeButtonItemShowOnlyPrivatePosts),
				new DevExpress.XtraBars.LinkPersistInfo(this.barLargeButtonItemShowOnlyPublicPosts),
				new DevExpress.XtraBars.LinkPersistInfo(this.barLargeButtonItemToggleWebPreview, true),
				new DevExpress.XtraBars.LinkPersistInfo(this.barLargeButtonItemRefreshData, true)});
			this.barSubItemView.Name = "barSubItemView";
			// 
			// barLargeButtonItemShowAllPosts
			// 
			this.barLargeButtonItemShowAllPosts.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
			resources.ApplyResources(this.barLargeButtonItemShowAllPosts, "barLargeButtonItemShowAllPosts");
			this.barLargeButtonItemShowAllPosts.Down = true;
			this.barLargeButtonItemShowAllPosts.GroupIndex = 1;
			this.barLargeButtonItemShowAllPosts.Id = 31;
			this.barLargeButtonItemShowAllPosts.Name = "barLargeButtonItemShowAllPosts";
			this.barLargeButtonItemShowAllPosts.DownChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.barLargeButtonItemFilterPosts_DownChanged);
			// 
			// barLargeButtonItemShowOnlyPrivatePosts
			// 
			this.barLargeButtonItemShowOnlyPrivatePosts.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
			resources.ApplyResources(this.barLargeButtonItemShowOnlyPrivatePosts, "barLargeButtonItemShowOnlyPrivatePosts");
			this.barLargeButtonItemShowOnlyPrivatePosts.GroupIndex = 1;
			this.barLargeButtonItemShowOnlyPrivatePosts.Id = 32;
			this.barLargeButtonItemShowOnlyPrivatePosts.Name = "barLargeButtonItemShowOnlyPrivatePosts";
			this.barLargeButtonItemShowOnlyPrivatePosts.DownChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.barLargeButtonItemFilterPosts_DownChanged);
			// 
			// barLargeButtonItemShowOnlyPublicPosts
			// 
			this.barLargeButtonItemShowOnlyPublicPosts.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
			resources.ApplyResources(this.barLargeButtonItemShowOnlyPublicPosts, "barLargeButtonItemShowOnlyPublicPosts");
			this.barLargeButtonItemShowOnlyPublicPosts.GroupIndex = 1;
			this.barLargeButtonItemShowOnlyPublicPosts.Id = 33;
			this.barLargeButtonItemShowOnlyPublicPosts.Name = "barLargeButtonItemShowOnlyPublicPosts";
			this.barLargeButtonItemShowOnlyPublicPosts.DownChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.barLargeButtonItemFilterPosts_DownChanged);
			// 
			// barLargeButtonItemToggleWebPreview
			// 
			this.barLargeButtonItemToggleWebPreview.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
			resources.ApplyResources(this.barLargeButtonItemToggleWebPreview, "barLargeButtonItemToggleWebPreview");
			this.barLargeButtonItemToggleWebPreview.Id = 11;
			this.barLargeButtonItemToggleWebPreview.ItemShortcut = new DevExpress.XtraBars.BarShortcut(((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift) | System.Windows.Forms.Keys.W)));
			this.barLargeButtonItemToggleWebPreview.Name = "barLargeButtonItemToggleWebPreview";
			this.barLargeButtonItemToggleWebPreview.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barLargeButtonItemToggleWebPreview_ItemClick);
			// 
			// barLargeButtonItemRefreshData
			// 
			resources.ApplyResources(this.barLargeButtonItemRefreshData, "barLargeButtonItemRefreshData");
			this.barLargeButtonItemRefreshData.Glyph = global::Velnovik.Netlicious.Properties.Resources.ref_16;
			this.barLargeButtonItemRefreshData.Id = 10;
			this.barLargeButtonItemRefreshData.ItemShortcut = new DevExpress.XtraBars.BarShortcut(System.Windows.Forms.Keys.F5);
			this.barLargeButtonItemRefreshData.LargeGlyph = global::Velnovik.Netlicious.Properties.Resources.ref_24;
			this.barLargeButtonItemRefreshData.Name = "barLargeButtonItemRefreshData";
			this.barLargeButtonItemRefreshData.ShowCaptionOnBar = false;
			this.barLargeButtonItemRefreshData.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barLargeButtonItemRefreshData_ItemClick);
			// 
			// barSubItemHelp
			// 
			resources.ApplyResources(this.barSubItemHelp, "barSubItemHelp");
			this.barSubItemHelp.Id = 3;
			this.barSubItemHelp.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
				new DevExpress.XtraBars.LinkPersistInfo(this.barLargeButtonItemHelp),
				new DevExpress.XtraBars.LinkPersistInfo(this.barLargeButtonItemDonate),
				new DevExpress.XtraBars.LinkPersistInfo(this.barLargeButtonItemSubmitFeedback),
				new DevExpress.XtraBars.LinkPersistInfo(this.barLargeButtonItemCheckForUdates, true),
				new DevExpress.XtraBars.LinkPersistInfo(this.barLargeButtonItemAbout, true)});
			this.barSubItemHelp.Name = "barSubItemHelp";
			// 
			// barLargeButtonItemHelp
			// 
			resources.ApplyResources(this.barLargeButtonItemHelp, "barLargeButtonItemHelp");
			this.barLargeButtonItemHelp.Glyph = global::Velnovik.Netlicious.Properties.Resources.help_16;
			this.barLargeButtonItemHelp.Id = 4;
			this.barLargeButtonItemHelp.ImageIndex = 1;
			this.barLargeButtonItemHelp.ItemShortcut = new DevExpress.XtraBars.BarShortcut(System.Windows.Forms.Keys.F1);
			this.barLargeButtonItemHelp.LargeImageIndex = 1;
			this.barLargeButtonItemHelp.Name = "barLargeButtonItemHelp";
			this.barLargeButtonItemHelp.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barLargeButtonItemHelp_ItemClick);
			// 
			// barLargeButtonItemDonate
			// 
			resources.ApplyResources(this.barLargeButtonItemDonate, "barLargeButtonItemDonate");
			this.barLargeButtonItemDonate.Glyph = ((System.Drawing.Image)(resources.GetObject("barLargeButtonItemDonate.Glyph")));
			this.barLargeButtonItemDonate.Id = 46;
			this.barLargeButtonItemDonate.Name = "barLargeButtonItemDonate";
			this.barLargeButtonItemDonate.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemDonate_ItemClick);
			// 
			// barLargeButtonItemSubmitFeedback
			// 
			resources.ApplyResources(this.barLargeButtonItemSubmitFeedback, "barLargeButtonItemSubmitFeedback");
			this.barLargeButtonItemSubmitFeedback.Id = 37;
			this.barLargeButtonItemSubmitFeedback.Name = "barLargeButtonItemSubmitFeedback";
			this.barLargeButtonItemSubmitFeedback.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barLargeButtonItemSubmitFeedback_ItemClick);
			// 
			// barLargeButtonItemCheckForUdates
			// 
			resources.ApplyResources(this.barLargeButtonItemCheckForUdates, "barLargeButtonItemCheckForUdates");
			this.barLargeButtonItemCheckForUdates.Id = 38;
			this.barLargeButtonItemCheckForUdates.Name = "barLargeButtonItemCheckForUdates";
			this.barLargeButtonItemCheckForUdates.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barLargeButtonItemCheckForUdates_ItemClick);
			// 
			// barLargeButtonItemAbout
			// 
			resources.ApplyResources(this.barLargeButtonItemAbout, "barLargeButtonItemAbout");
			this.barLargeButtonItemAbout.Id = 5;
			this.barLargeButtonItemAbout.Name = "barLargeButtonItemAbout";
			this.barLargeButtonItemAbout.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barLargeButtonItemAbout_ItemClick);
			// 
			// barButtonBar
			// 
			this.barButtonBar.BarName = "Button Bar";
			this.barButtonBar.DockCol = 0;
			this.barButtonBar.DockRow = 1;
			this.barButtonBar.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
			this.barButtonBar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
				new DevExpress.XtraBars.LinkPersistInfo(this.barLargeButtonItemNewPost),
				new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.Caption | DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.barLargeButtonItemEditPost, "Ed&it Post", false, true, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.Standard),
				new DevExpress.XtraBars.LinkPersistInfo(this.barLargeButtonItemRefreshData, true),
				new DevExpress.XtraBars.LinkPersistInfo(this.barStaticItemTopSpacer),
				new DevExpress.XtraBars.LinkPersistInfo(this.barLargeButtonItemDonate),
				new DevExpress.XtraBars.LinkPersistInfo(this.barStaticItemTopSpacer2),
				new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.barEditItemSearch, DevExpress.XtraBars.BarItemPaintStyle.CaptionInMenu)});
			this.barButtonBar.OptionsBar.AllowQuickCustomization = false;
			this.barButtonBar.OptionsBar.DisableClose = true;
			this.barButtonBar.OptionsBar.DisableCustomization = true;
			this.barButtonBar.OptionsBar.DrawDragBorder = false;
			this.barButtonBar.OptionsBar.UseWholeRow = true;
			resources.ApplyResources(this.barButtonBar, "barButtonBar");
			// 
			// barStaticItemTopSpacer
			// 
			this.barStaticItemTopSpacer.AutoSize = DevExpress.XtraBars.BarStaticItemSize.None;
			this.barStaticItemTopSpacer.Border = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.barStaticItemTopSpacer.Id = 35;
			this.barStaticItemTopSpacer.Name = "barStaticItemTopSpacer";
			this.barStaticItemTopSpacer.TextAlignment = System.Drawing.StringAlignment.Near;
			this.barStaticItemTopSpacer.Width = 400;
			// 
			// barStaticItemTopSpacer2
			// 
			this.barStaticItemTopSpacer2.AutoSize = DevExpress.XtraBars.BarStaticItemSize.None;
			this.barStaticItemTopSpacer2.Id = 47;
			this.barStaticItemTopSpacer2.Name = "barStaticItemTopSpacer2";
			this.barStaticItemTopSpacer2.TextAlignment = System.Drawing.StringAlignment.Near;
			this.barStaticItemTopSpacer2.Width = 32;
			// 
			// barEditItemSearch
			// 
			this.barEditItemSearch.AutoFillWidth = true;
			this.barEditItemSearch.Edit = this.repositoryItemButtonEditSearch;
			this.barEditItemSearch.Glyph = ((System.Drawing.Image)(resources.GetObject("barEditItemSearch.Glyph")));
			this.barEditItemSearch.Id = 36;
			this.barEditItemSearch.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.F));
			this.barEditItemSearch.Name = "barEditItemSearch";
			this.barEditItemSearch.Width = 156;
			// 
			// repositoryItemButtonEditSearch
			// 
			this.repositoryItemButtonEditSearch.Appearance.ForeColor = System.Drawing.SystemColors.InactiveCaptionText;
			this.repositoryItemButtonEditSearch.Appearance.Options.UseForeColor = true;
			resources.ApplyResources(this.repositoryItemButtonEditSearch, "repositoryItemButtonEditSearch");
			this.repositoryItemButtonEditSearch.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
				new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "", -1, true, true, false, DevExpress.Utils.HorzAlignment.Center, ((System.Drawing.Image)(resources.GetObject("repositoryItemButtonEditSearch.Buttons"))), new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), "Clear the search value.")});
			this.repositoryItemButtonEditSearch.MaxLength = 100;
			this.repositoryItemButtonEditSearch.Name = "repositoryItemButtonEditSearch";
			this.repositoryItemButtonEditSearch.KeyDown += new System.Windows.Forms.KeyEventHandler(this.repositoryItemButtonEditSearch_KeyDown);
			this.repositoryItemButtonEditSearch.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.repositoryItemButtonEditSearch_EditValueChanging);
			this.repositoryItemButtonEditSearch.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.repositoryItemButtonEditSearch_ButtonClick);
			this.repositoryItemButtonEditSearch.EditValueChanged += new System.EventHandler(this.repositoryItemButtonEditSearch_EditValueChanged);
			// 
			// barStatusBar
			// 
			this.barStatusBar.BarItemVertIndent = 3;
			this.barStatusBar.BarName = "Status Bar";
			this.barStatusBar.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Bottom;
			this.barStatusBar.DockCol = 0;
			this.barStatusBar.DockRow = 0;
			this.barStatusBar.DockStyle = DevExpress.XtraBars.BarDockStyle.Bottom;
			this.barStatusBar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
				new DevExpress.XtraBars.LinkPersistInfo(this.barStaticItemUrlSpacer, true),
				new DevExpress.XtraBars.LinkPersistInfo(this.barStaticItemUrl)});
			this.barStatusBar.OptionsBar.AllowQuickCustomization = false;
			this.barStatusBar.OptionsBar.DrawDragBorder = false;
			this.barStatusBar.OptionsBar.UseWholeRow = true;
			resources.ApplyResources(this.barStatusBar, "barStatusBar");
			// 
			// barStaticItemUrlSpacer
			// 
			this.barStaticItemUrlSpacer.AutoSize = DevExpress.XtraBars.BarStaticItemSize.None;
			this.barStaticItemUrlSpacer.Border = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.barStaticItemUrlSpacer.Id = 28;
			this.barStaticItemUrlSpacer.Name = "barStaticItemUrlSpacer";
			this.barStaticItemUrlSpacer.TextAlignment = System.Drawing.StringAlignment.Near;
			this.barStaticItemUrlSpacer.Width = 175;
			// 
			// barStaticItemUrl
			// 
			this.barStaticItemUrl.AutoSize = DevExpress.XtraBars.BarStaticItemSize.Spring;
			this.barStaticItemUrl.Border = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			resources.ApplyResources(this.barStaticItemUrl, "barStaticItemUrl");
			this.barStaticItemUrl.Id = 17;
			this.barStaticItemUrl.Name = "barStaticItemUrl";
			this.barStaticItemUrl.TextAlignment = System.Drawing.StringAlignment.Center;
			this.barStaticItemUrl.Width = 32;
			// 
			// barAndDockingController
			// 
			this.barAndDockingController.LookAndFeel.UseDefaultLookAndFeel = false;
			this.barAndDockingController.LookAndFeel.UseWindowsXPTheme = true;
			// 
			// barLargeButtonItemOpenNetlicious
			// 
			resources.ApplyResources(this.barLargeButtonItemOpenNetlicious, "barLargeButtonItemOpenNetlicious");
			this.barLargeButtonItemOpenNetlicious.Id = 45;
			this.barLargeButtonItemOpenNetlicious.Name = "barLargeButtonItemOpenNetlicious";
			this.barLargeButtonItemOpenNetlicious.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barLargeButtonItemOpenNetlicious_ItemClick);
			// 
			// timerRefreshDeliciousData
			// 
			this.timerRefreshDeliciousData.Enabled = global::Velnovik.Netlicious.Properties.Settings.Default.AutoRefreshDeliciousDataEnabled;
			this.timerRefreshDeliciousData.Interval = 300000;
			this.timerRefreshDeliciousData.Tick += new System.EventHandler(this.timerRefresh_Tick);
			// 
			// timerCheckForNetliciousUpdates
			// 
			this.timerCheckForNetliciousUpdates.Enabled = true;
			this.timerCheckForNetliciousUpdates.Interval = 600000;
			this.timerCheckForNetliciousUpdates.Tick += new System.EventHandler(this.timerCheckForNetliciousUpdates_Tick);
			// 
			// popupMenuPosts
			// 
			this.popupMenuPosts.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
				new DevExpress.XtraBars.LinkPersistInfo(this.barLargeButtonItemOpenPost),
				new DevExpress.XtraBars.LinkPersistInfo(this.barLargeButtonItemCopyUrl, true),
				new DevExpress.XtraBars.LinkPersistInfo(this.barLargeButtonItemEditPost, true),
				new DevExpress.XtraBars.LinkPersistInfo(this.barLargeButtonItemDeletePost)});
			this.popupMenuPosts.Manager = this.barManager;
			this.popupMenuPosts.Name = "popupMenuPosts";
			// 
			// popupMenuTags
			// 
			this.popupMenuTags.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
				new DevExpress.XtraBars.LinkPersistInfo(this.barLargeButtonItemEditTag),
				new DevExpress.XtraBars.LinkPersistInfo(this.barLargeButtonItemGoToDelicious)});
			this.popupMenuTags.Manager = this.barManager;
			this.popupMenuTags.Name = "popupMenuTags";
			// 
			// notifyIcon
			// 
			resources.ApplyResources(this.notifyIcon, "notifyIcon");
			this.notifyIcon.MouseUp += new System.Windows.Forms.MouseEventHandler(this.notifyIcon_MouseUp);
			this.notifyIcon.MouseClick += new System.Windows.Forms.MouseEventHandler(this.notifyIcon_MouseClick);
			this.notifyIcon.MouseDown += new System.Windows.Forms.MouseEventHandler(this.notifyIcon_MouseDown);
			this.notifyIcon.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.notifyIcon_MouseDoubleClick);
			// 
			// popupMenuNotifyIcon
			// 
			this.popupMenuNotifyIcon.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
				new DevExpress.XtraBars.LinkPersistInfo(this.barLargeButtonItemGoToDelicious),
				new DevExpress.XtraBars.LinkPersistInfo(this.barLargeButtonItemNewPost, true),
				new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.barLargeButtonItemNewPostFromFirefox, DevExpress.XtraBars.BarItemPaintStyle.Standard),
				new DevExpress.XtraBars.LinkPersistInfo(this.barLargeButtonItemNewPostFromIE),
				new DevExpress.XtraBars.LinkPersistInfo(this.barLargeButtonItemPreferences, true),
				new DevExpress.XtraBars.LinkPersistInfo(this.barLargeButtonItemSubmitFeedback),
				new DevExpress.XtraBars.LinkPersistInfo(this.barLargeButtonItemOpenNetlicious, true),
				new DevExpress.XtraBars.LinkPersistInfo(this.barLargeButtonItemExit)});
			this.popupMenuNotifyIcon.Manager = this.barManager;
			this.popupMenuNotifyIcon.Name = "popupMenuNotifyIcon";
			// 
			// Frame
			// 
			this.AllowDrop = true;
			this.Appearance.BackColor = System.Drawing.SystemColors.Control;
			this.Appearance.Options.UseBackColor = true;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.splitContainerControlHorizontal);
			this.Controls.Add(this.barDockControlLeft);
			this.Controls.Add(this.barDockControlRight);
			this.Controls.Add(this.barDockControlBottom);
			this.Controls.Add(this.barDockControlTop);
			this.LookAndFeel.UseDefaultLookAndFeel = false;
			this.LookAndFeel.UseWindowsXPTheme = true;
			this.Name = "Frame";
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
			this.toolTipController.SetSuperTip(this, null);
			this.SizeChanged += new System.EventHandler(this.Frame_SizeChanged);
			this.DragDrop += new System.Windows.Forms.DragEventHandler(this.Frame_DragDrop);
			this.DragEnter += new System.Windows.Forms.DragEventHandler(this.Frame_DragEnter);
			this.LocationChanged += new System.EventHandler(this.Frame_LocationChanged);
			((System.ComponentModel.ISupportInitialize)(this.splitContainerControlHorizontal)).EndInit();
			this.splitContainerControlHorizontal.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.gridControlTags)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tagBindingSource)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridViewTags)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.splitContainerControlVertical)).EndInit();
			this.splitContainerControlVertical.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.gridControlPosts)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.postBindingSource)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.deliciousDataSet)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridViewPosts)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBoxPrivate)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.barManager)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEditSearch)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.barAndDockingController)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.popupMenuPosts)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.popupMenuTags)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.popupMenuNotifyIcon)).EndInit();
			this.ResumeLayout(false);
		}

		#endregion

		private DevExpress.XtraEditors.SplitContainerControl splitContainerControlHorizontal;
		private DevExpress.XtraEditors.SplitContainerControl splitContainerControlVertical;
		private DevExpress.XtraBars.BarManager barManager;
		private DevExpress.XtraBars.BarDockControl barDockControlTop;
		private DevExpress.XtraBars.BarDockControl barDockControlBottom;
		private DevExpress.XtraBars.BarDockControl barDockControlLeft;
		private DevExpress.XtraBars.BarDockControl barDockControlRight;
		private DevExpress.XtraBars.Bar barMainMenu;
		private DevExpress.XtraBars.BarSubItem barSubItemFile;
		private DevExpress.XtraGrid.GridControl gridControlPosts;
		private DevExpress.XtraGrid.Views.Grid.GridView gridViewPosts;
		private DevExpress.XtraGrid.GridControl gridControlTags;
		private DevExpress.XtraGrid.Views.Grid.GridView gridViewTags;
		private System.Windows.Forms.WebBrowser webBrowser;
		private DevExpress.XtraBars.BarSubItem barSubItemEdit;
		private DevExpress.XtraBars.BarSubItem barSubItemView;
		private DevExpress.XtraBars.BarSubItem barSubItemHelp;
		private DevExpress.XtraBars.BarLargeButtonItem barLargeButtonItemHelp;
		private DevExpress.XtraBars.BarLargeButtonItem barLargeButtonItemAbout;
		private DevExpress.XtraBars.BarLargeButtonItem barLargeButtonItemExit;
		private DevExpress.XtraBars.Bar barButtonBar;
		private System.Windows.Forms.BindingSource tagBindingSource;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnTagId;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnTagName;
		private System.Windows.Forms.BindingSource postBindingSource;
		private Velnovik.Netlicious.Foundry.DeliciousDataSet deliciousDataSet;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnPostId;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnPostShared;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnPostDescription;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnPostExtended;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnPostUrl;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnPostHash;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnPostTime;
		private DevExpress.XtraBars.BarLargeButtonItem barLargeButtonItemCopyUrl;
		private DevExpress.XtraBars.BarLargeButtonItem barLargeButtonItemToggleWebPreview;
		private DevExpress.XtraBars.BarLargeButtonItem barLargeButtonItemRefreshData;
		private DevExpress.XtraBars.BarLargeButtonItem barLargeButtonItemNewPost;
		private DevExpress.XtraBars.BarLargeButtonItem barLargeButtonItemNewPostFromIE;
		private DevExpress.XtraBars.BarLargeButtonItem barLargeButtonItemEditPost;
		private DevExpress.XtraBars.Bar barStatusBar;
		private DevExpress.XtraBars.BarStaticItem barStaticItemUrl;
		private DevExpress.XtraBars.BarLargeButtonItem barLargeButtonItemOpenPost;
		private DevExpress.XtraBars.BarLargeButtonItem barLargeButtonItemDeletePost;
		private DevExpress.XtraBars.BarStaticItem barStaticItemUrlSpacer;
		private DevExpress.XtraBars.BarLargeButtonItem barLargeButtonItemPreferences;
		private DevExpress.XtraBars.BarLargeButtonItem barLargeButtonItemGoToDelicious;
		private DevExpress.XtraBars.BarAndDockingController barAndDockingController;
		private DevExpress.XtraBars.BarLargeButtonItem barLargeButtonItemShowAllPosts;
		private DevExpress.XtraBars.BarLargeButtonItem barLargeButtonItemShowOnlyPrivatePosts;
		private DevExpress.XtraBars.BarLargeButtonItem barLargeButtonItemShowOnlyPublicPosts;
		private DevExpress.XtraBars.BarLargeButtonItem barLargeButtonItemNewPostFromFirefox;
		private DevExpress.XtraBars.BarEditItem barEditItemSearch;
		private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit repositoryItemButtonEditSearch;
		private DevExpress.XtraBars.BarStaticItem barStaticItemTopSpacer;
		private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox repositoryItemImageComboBoxPrivate;
		private System.Windows.Forms.ImageList imageListPrivate;
		private DevExpress.Utils.ToolTipController toolTipController;
		private System.Windows.Forms.Timer timerRefreshDeliciousData;
		private DevExpress.XtraBars.BarLargeButtonItem barLargeButtonItemSubmitFeedback;
		private System.Windows.Forms.Timer timerCheckForNetliciousUpdates;
		private DevExpress.XtraBars.BarLargeButtonItem barLargeButtonItemCheckForUdates;
		private DevExpress.XtraBars.PopupMenu popupMenuPosts;
		private DevExpress.XtraBars.BarSubItem barSubItemExport;
		private DevExpress.XtraBars.BarLargeButtonItem barLargeButtonItemExportHtml;
		private DevExpress.XtraBars.BarLargeButtonItem barLargeButtonItemExportXml;
		private System.Windows.Forms.SaveFileDialog saveFileDialog;
		private DevExpress.XtraBars.BarLargeButtonItem barLargeButtonItemWorkOffline;
		private DevExpress.XtraBars.BarLargeButtonItem barLargeButtonItemEditTag;
		private DevExpress.XtraBars.PopupMenu popupMenuTags;
		private System.Windows.Forms.NotifyIcon notifyIcon;
		private DevExpress.XtraBars.PopupMenu popupMenuNotifyIcon;
		private DevExpress.XtraBars.BarLargeButtonItem barLargeButtonItemOpenNetlicious;
		private DevExpress.XtraBars.BarLargeButtonItem barLargeButtonItemDonate;
		private DevExpress.XtraBars.BarStaticItem barStaticItemTopSpacer2;
	}
}
