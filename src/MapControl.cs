/*
 * Shows a zoomable map picture with markers and Others painted over it, plus a row of marker-type
 * toggle buttons, an activity-filter drop-down and docked side panels for editing, photos, search
 * and a mini-map. The full constructor loads the map image, builds the type buttons, reads the
 * markers and then builds the activity filter, and each step relies on state the earlier ones set
 * up. A marker is shown only when its type is in m_CheckedTypes and its activity type is in
 * m_ActiveTypes. After any change to the filters, selection, zoom or scroll, ReDrawMap paints the
 * visible markers and Others onto a buffer copy of pictBrowser's visible image and hands that copy
 * back to it. At most one MarkerControl or one Other is selected at a time, and marker edits and
 * deletions are written out through SaveObjects.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using static InteractiveMap.Options;

namespace InteractiveMap
{
    /// <summary>
    /// Контрол отображения карты
    /// </summary>
    public partial class MapControl : UserControl
    {
        /// <summary>Запрос на отображение другой карты</summary>
        public EventHandler EventShowMap;
        /// <summary>Последние аргументы нажатия мыши на карте</summary>
        public MouseEventArgs LastMouseEventArgs = new MouseEventArgs(MouseButtons.None, 0, 0, 0, 0);
        /// <summary>
        /// Assigned only through the MarkerManager setter, which also passes the same manager to
        /// the edit and search controls.
        /// </summary>
        private MarkerTypesManager m_MarkerManager;
        /// <summary>
        /// When false, TypeButton_CheckedChanged still updates m_CheckedTypes but skips the
        /// visibility pass, the search refresh and the redraw, so a batch of button changes costs
        /// one refresh.
        /// </summary>
        private bool m_BIsNeedChangeVisibleByTypeCheck;
        /// <summary>
        /// Types whose markers may be shown and hit-tested. It is kept in step with the checked
        /// type buttons, and the MapOptions getter returns this same list object rather than a
        /// copy.
        /// </summary>
        private List<MarkerType> m_CheckedTypes;
        /// <summary>
        /// At most one of this and m_CurrentOther is non-null at a time; the two property setters
        /// clear each other to keep that true.
        /// </summary>
        private MarkerControl m_CurrentMarkerControl;
        /// <summary>
        /// Order matters: selecting a marker moves it to the end, and hit-testing, the context menu
        /// and SaveObjects all walk the list in this order.
        /// </summary>
        private List<MarkerControl> m_MarkerControls;
        private MapOptions m_MapOptions;
        /// <summary>
        /// Reused drawing surface for ReDrawMap. Setting it to null makes the next redraw clone a
        /// fresh copy of the visible image, which is needed when the visible image's size changes
        /// with zoom.
        /// </summary>
        private Image m_BufferImg;
        /// <summary>
        /// Set only from the search and list controls' highlight event. While it is null no Others
        /// are drawn or hit-tested.
        /// </summary>
        private Other[] m_VisibleOthers;
        private Other m_CurrentOther;
        private OthersInfo m_OthersInfo;
        /// <summary>
        /// Created on first use by ShowOtherInfo and then reused for every later call.
        /// </summary>
        private OtherForm m_OtherForm;
        /// <summary>
        /// Activity types currently let through by the filter drop-down. FillActiveFilter only
        /// appends to it and never clears it.
        /// </summary>
        private readonly List<MarkerActiveType> m_ActiveTypes = new List<MarkerActiveType>();
        /// <summary>
        /// Cleared while MapOptions is being applied so that the many property changes in between
        /// do not each trigger a redraw.
        /// </summary>
        private bool m_NeedRedrawMap = true;
        /// <summary>Конструктор по умолчанию</summary>
        public MapControl()
        {
            m_BIsNeedChangeVisibleByTypeCheck = true;
            m_CheckedTypes = new List<MarkerType>();
            ObjectName = "";
            m_BufferImg = null;
            // InitializeComponent creates the container itself, so the field only needs a known
            // starting value here.
            components = null;
            InitializeComponent();
            // These values override what the designer code set on pictBrowser.
            pictBrowser.AutoScroll = false;
            pictBrowser.Dock = DockStyle.Fill;
            // Init subscribes to the child controls' events; it needs them to exist, so it must
            // come after InitializeComponent.
            Init();
        }

        /// <summary>Конструктор контрола</summary>
        /// <param name="objectName">Имя объекта</param>
        /// <param name="iconsList">Коллекция с иконками типов объектов для контрола</param>
        public MapControl(string objectName, ImageList iconsList, MarkerTypesManager markerManager,
                          MarkerActiveTypesManager markerActiveTypesManager) : this()
        {
            // Both managers must be set before FillIconsList and FillObjects run, because those
            // read m_MarkerManager and MarkerActiveTypesManager.
            MarkerActiveTypesManager = markerActiveTypesManager;
            markerEditControl1.MapControl = this;
            MarkerManager = markerManager;
            // The control stays hidden while the map, buttons and markers are being loaded and is
            // shown again at the end.
            Visible = false;
            ObjectName = objectName;
            FillIconsList(iconsList);
            // The image has to be loaded before FillObjects, because ObjectsReader is given
            // pictBrowser.CurrentImageSize. This call throws NotFoundMapException when neither the
            // JPG nor the PNG file exists.
            LoadMapImage();
            FillObjects();
            // This must come after FillObjects: it ends with SetVisibleForObjects, which loops
            // over m_MarkerControls and fails while that list is still null. Every type button
            // starts unchecked and m_CheckedTypes starts empty, so every marker stays hidden until
            // CheckedTypes or MapOptions is set.
            FillActiveFilter();
            markerEditControl1.MarkerActiveTypesManager = MarkerActiveTypesManager;
            Visible = true;
        }

        #region Properties

        /// <summary>
        /// Write-only: reads go through m_MarkerManager, and the setter passes the manager on to
        /// markerEditControl1 and searchControl1.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        private MarkerTypesManager MarkerManager
        {
            set
            {
                m_MarkerManager = value;
                markerEditControl1.MarkerTypesManager = value;
                searchControl1.MarkerManager = value;
            }
        }

        /// <summary>
        /// Supplies the activity types for the filter drop-down and for new markers. The
        /// constructor has to set it before FillActiveFilter and AddNewMarkerControl can be used.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        private MarkerActiveTypesManager MarkerActiveTypesManager { get; set; }

        /// <summary>Выбранные типы меток</summary>
        public List<MarkerType> CheckedTypes
        {
            get { return m_CheckedTypes; }
            set
            {
                // The caller's list is kept as it is, and later type-button clicks add to it and
                // remove from it.
                m_CheckedTypes = value;
                // Syncs the type buttons with the new list without a refresh per button.
                // TypeButton_CheckedChanged still runs, but its add and remove keep the list as
                // given.
                m_BIsNeedChangeVisibleByTypeCheck = false;
                foreach (ToolStripItem item in toolStrip1.Items)
                {
                    var button = item as ToolStripButton;
                    if (button != null && button.Tag != null)
                    {
                        // Button tags hold marker-type indexes, so each tag is turned back into a
                        // MarkerType and the button is checked only when that type is in the new
                        // list.
                        button.Checked = m_CheckedTypes.IndexOf(m_MarkerManager.GetMarkerType((int)button.Tag)) > -1;
                    }
                }
                m_BIsNeedChangeVisibleByTypeCheck = true;
                // The visibility pass, the search refresh and the redraw run once here, after all
                // buttons have been synced.
                SetVisibleForObjects();
                searchControl1.UpdateData();
                ReDrawMap();
            }
        }

        /// <summary>Текущая метка</summary>
        private Other CurrentOther
        {
            get { return m_CurrentOther; }
            set
            {
                // The early return makes reassigning the same Other a no-op, which also ends the
                // mutual clearing between this setter and CurrentMarkerControl.
                if (m_CurrentOther == value) return;
                // This clears the marker selection first. The nested setter calls end only because
                // at most one of the two selections is non-null: while an Other is selected, no
                // marker is, so the inner CurrentOther = null has nothing left to do.
                CurrentMarkerControl = null;
                if (m_CurrentOther != null) m_CurrentOther.Selected = false;
                m_CurrentOther = value;
                if (m_CurrentOther != null) m_CurrentOther.Selected = true;
                ReDrawMap();
            }
        }

        /// <summary>Текущий маркер</summary>
        private MarkerControl CurrentMarkerControl
        {
            get { return m_CurrentMarkerControl; }
            set
            {
                if (m_CurrentMarkerControl != value)
                {
                    // This clears any selected Other before switching markers and keeps the
                    // one-selection rule.
                    CurrentOther = null;

                    if (m_CurrentMarkerControl != null)
                    {
                        m_CurrentMarkerControl.UnSelectThis();
                    }
                    m_CurrentMarkerControl = value;
                    markerEditControl1.MarkerControl = m_CurrentMarkerControl;
                    markerPhotosControl1.MarkerControl = m_CurrentMarkerControl;
                    // Setting null only clears the selection; any redraw has already come from the
                    // CurrentOther = null call above.
                    if (m_CurrentMarkerControl == null) return;
                    // Moving the selected marker to the end of the list puts it last in the
                    // context-menu list and in the list handed to ObjectsWriter.
                    m_MarkerControls.Remove(m_CurrentMarkerControl);
                    m_MarkerControls.Add(m_CurrentMarkerControl);
                    m_CurrentMarkerControl.SelectThis();
                    ReDrawMap();
                }
            }
        }

        /// <summary>Отображать заголовки меток</summary>
        public bool IsShowTitles
        {
            get { return tsbTitles.Checked; }
            set
            {
                if (tsbTitles.Checked == value) return;
                tsbTitles.Checked = value;
            }
        }

        /// <summary>Опции карты</summary>
        public MapOptions MapOptions
        {
            get
            {
                // Builds a new snapshot on each read. formStates is always empty here, and
                // MarkerTypes is the live CheckedTypes list rather than a copy.
                var result = new MapOptions
                                 {
                                     MapName = ObjectName,
                                     formStates = new List<FormState>(),
                                     Location = pictBrowser.ScrollPosition,
                                     MarkerTypes = CheckedTypes,
                                     ShowTitles = IsShowTitles,
                                     ZoomPercent = ZoomPercent
                                 };
                return result;
            }
            set
            {
                // With redraws switched off, the title, type and zoom changes below, each of which
                // would otherwise redraw, are followed by just one ReDrawMap at the end.
                m_NeedRedrawMap = false;
                m_MapOptions = value;
                IsShowTitles = m_MapOptions.ShowTitles;
                CheckedTypes = m_MapOptions.MarkerTypes;
                // This goes through trackBar1, whose ValueChanged handler calls ChangeSize. Values
                // outside the track bar's 10..300 range make TrackBar throw
                // ArgumentOutOfRangeException.
                ZoomPercent = m_MapOptions.ZoomPercent;
                pictBrowser.ScrollPosition = m_MapOptions.Location;
                m_NeedRedrawMap = true;
                ReDrawMap();
            }
        }

        /// <summary>Имя объекта</summary>
        public string ObjectName { get; set; }

        /// <summary>Метки на карте</summary>
        public List<MarkerControl> Objects
        {
            get { return m_MarkerControls; }
            set { m_MarkerControls = value; }
        }

        /// <summary>Флаг масштаба отображения карты</summary>
        public int ZoomPercent
        {
            get { return trackBar1.Value; }
            // Assigning a value equal to the current one raises no ValueChanged, so no resize
            // happens. The same 10..300 range applies here as in the MapOptions setter.
            set { trackBar1.Value = value; }
        }

        #endregion

        /// <summary>Инициализация</summary>
        private void Init()
        {
            // Search and list controls report highlighted Others through the same two handlers, so
            // both paths update m_VisibleOthers and the info dialog in the same way.
            littleMapControl1.DoBigMapAutoScrollTo += LittleMapDoBigMapAutoScrollTo;
            markerEditControl1.ObjectChanged += markerEditControl1_ObjectChanged;
            markerEditControl1.MarkerControl = CurrentMarkerControl;
            markerEditControl1.ObjectChangedNeedRepaint = markerEditControl1_ObjectChangedNeedRepaint;
            searchControl1.DoChangeMarkerControl += ChangeFocusedMarkerControl;
            searchControl1.DoLightOthers += OthersListControl1DoLightOthers;
            searchControl1.DoShowOtherInfo += OthersListControl1DoShowOtherInfo;
            pictBrowser.ImageRePainted += PictBrowserImageRePainted;
            pictBrowser.ZoomPercentChanged += PictBrowserZoomPercentChanged;
            pictBrowser.ScrollChanged += PictBrowserScrollChanged;
            othersListControl1.FocusedMarkerChanged += OthersListControl1FocusedMarkerChanged;
            othersListControl1.DoLightOthers += OthersListControl1DoLightOthers;
            othersListControl1.DoShowOtherInfo += OthersListControl1DoShowOtherInfo;
        }

        private void FillActiveFilter()
        {
            // Only the menu items are rebuilt; m_ActiveTypes keeps what it already had and the
            // loop appends to it.
            tsddbActiveFilter.DropDownItems.Clear();
            foreach (MarkerActiveType activeType in MarkerActiveTypesManager.MarkerActiveTypes)
            {
                m_ActiveTypes.Add(activeType);
                var tsmi = new ToolStripMenuItem(activeType.Caption) { Tag = activeType };
                tsmi.CheckOnClick = true;
                // Each item starts checked, matching its type being added to m_ActiveTypes above,
                // so every activity type is shown at first.
                tsmi.Checked = true;
                tsmi.Click += TsmiActiveTypeClick;
                tsddbActiveFilter.DropDownItems.Add(tsmi);
            }
            SetVisibleForObjects();
        }

        private void TsmiActiveTypeClick(object sender, EventArgs e)
        {
            var tsmi = (ToolStripMenuItem)sender;
            var activeType = (MarkerActiveType)tsmi.Tag;
            // With CheckOnClick set, the item has already toggled when Click fires, so Checked
            // holds the new state.
            if (tsmi.Checked)
            {
                if (!m_ActiveTypes.Contains(activeType)) m_ActiveTypes.Add(activeType);
            }
            else
            {
                if (m_ActiveTypes.Contains(activeType)) m_ActiveTypes.Remove(activeType);
            }
            SetVisibleForObjects();
            ReDrawMap();
        }

        private void markerEditControl1_ObjectChangedNeedRepaint(object sender, EventArgs e)
        {
            ReDrawMap();
        }

        /// <summary>Событие изменения скрола картинки в браузере</summary>
        /// <param name="sender">Отправитель</param>
        /// <param name="e">Аргументы события</param>
        private void PictBrowserScrollChanged(object sender, EventArgs e)
        {
            // Keeps the mini-map's view rectangle in step with the main view's size, the scaled
            // image size and the scroll offset.
            littleMapControl1.DrawRectangle(pictBrowser.SizeWithOutScrolls, pictBrowser.CurrentImageSize,
                                            pictBrowser.ScrollPosition);
            ReDrawMap();
        }

        /// <summary>Событие изменения картинки в браузере</summary>
        /// <param name="sender">Отправитель</param>
        /// <param name="e">Аргументы события</param>
        private void PictBrowserImageRePainted(object sender, EventArgs e)
        {
            ReDrawMap();
        }

        /// <summary>Событие изменения миштаба отображения</summary>
        /// <param name="sender">Отправитель</param>
        /// <param name="e">Аргументы события</param>
        private void PictBrowserZoomPercentChanged(object sender, EventArgs e)
        {
            // After a zoom change the visible image has a new size, so the buffer is dropped and
            // the next ReDrawMap clones a fresh one.
            m_BufferImg = null;
            // Copies the browser's zoom into trackBar1; when the value differs,
            // trackBar1_ValueChanged runs and updates the percent label.
            ZoomPercent = pictBrowser.ZoomPercent;
            littleMapControl1.DrawRectangle(pictBrowser.SizeWithOutScrolls, pictBrowser.CurrentImageSize,
                                            pictBrowser.ScrollPosition);
        }

        /// <summary>Добавить новую метку</summary>
        /// <param name="markerControl">Новая метка</param>
        private void AddMarkerControl(MarkerControl markerControl)
        {
            // The type index is used both as the icon index here and as the type button's Tag in
            // FillIconsList, so the image list and the type order must match.
            int index = m_MarkerManager.GetMarkerTypeIndex(markerControl.ObjectType);
            Image icon = imglstIcons.Images[index];
            markerControl.ToMapControl(this, icon);
            markerControl.ObjectDelete += McObjectDelete;
            markerControl.EventDoubleClick += McDoubleClick;
            markerControl.ObjectLocationChanged += McObjectLocationChanged;
            markerControl.ObjectTypeChanged += McObjectTypeChanged;
            m_MarkerControls.Add(markerControl);
        }

        /// <summary>Добавление новой метки по месту щелчка правой кнопки мыши</summary>
        private void AddNewMarkerControl()
        {
            // Turns the last mouse position into a fraction of the scaled image. For example, with
            // the mouse at X = 100, srcRect.X = 200 and zoom 150, the offset is 100 + 200 * 150 /
            // 100 = 400; if CurrentImageSize.Width is 1500, XPercent is about 0.267.
            var newMc = new MarkerControl
                            {
                                XPercent = (LastMouseEventArgs.Location.X + (double)pictBrowser.srcRect.X * ZoomPercent / 100.0) / pictBrowser.CurrentImageSize.Width,
                                YPercent = (LastMouseEventArgs.Location.Y + (double)pictBrowser.srcRect.Y * ZoomPercent / 100.0) / pictBrowser.CurrentImageSize.Height,
                                ObjectType = m_MarkerManager.GetMarkerType(MarkerTypesManager.USER_MARKER_NAME)
                            };
            // New markers take the first activity type. When there is none, one named "new" is
            // fetched from the manager, and both the edit control and the filter drop-down are
            // refreshed so it appears there.
            if (MarkerActiveTypesManager.MarkerActiveTypes.Count > 0)
                newMc.ActiveType = MarkerActiveTypesManager.MarkerActiveTypes[0];
            else
            {
                newMc.ActiveType = MarkerActiveTypesManager.GetActiveTypeByName("new", true);
                markerEditControl1.MarkerActiveTypesManager = MarkerActiveTypesManager;
                FillActiveFilter();
            }

            AddMarkerControl(newMc);
            // Titles and visibility are applied to the new marker directly, since it was not
            // present when the last ShowTitles or SetVisibleForObjects ran.
            newMc.ShowCaption = IsShowTitles;
            newMc.MarkerVisible = IsMapObjectCanVisibled(newMc);
            ReDrawMap();
            // The new marker is selected after it has been added, so the edit and photo panels
            // bind to it and it is drawn on top.
            CurrentMarkerControl = newMc;
            searchControl1.UpdateData();
        }

        /// <summary>Изменение списка проверенных объектов</summary>
        /// <param name="checkType">0 - снять выбор со всех, 1 - выбрать все, 2 - инвертировать</param>
        private void ChangeCheckObjectTypes(int checkType)
        {
            // Turning the flag off keeps each button's CheckedChanged from refreshing the map;
            // m_CheckedTypes is still updated per button, and a single refresh follows the loop.
            m_BIsNeedChangeVisibleByTypeCheck = false;
            foreach (ToolStripItem item in toolStrip1.Items)
            {
                var button = item as ToolStripButton;
                if (button == null) continue;
                switch (checkType)
                {
                    case 0:
                        button.Checked = false;
                        break;
                    case 1:
                        button.Checked = true;
                        break;
                    case 2:
                        button.Checked = !button.Checked;
                        break;
                }
            }
            SetVisibleForObjects();
            searchControl1.UpdateData();
            ReDrawMap();
            // The flag is turned back on only after the refresh, so the redraw is not doubled.
            m_BIsNeedChangeVisibleByTypeCheck = true;
        }

        /// <summary>Подсветка найденных меток</summary>
        /// <param name="sender">Отправитель</param>
        /// <param name="e">Аргументы события</param>
        private void OthersListControl1DoLightOthers(object sender, OthersEventArgs e)
        {
            // Replaces the whole set of drawn Others; a null array removes them all from the map.
            m_VisibleOthers = e.Others;
            // Only a single match is selected and scrolled to. With several matches they are only
            // highlighted.
            if (m_VisibleOthers != null && m_VisibleOthers.Length == 1)
            {
                CurrentOther = m_VisibleOthers[0];
                // Other coordinates are fractions of the original image. For example, X = 0.25 on
                // an image 4000 px wide scrolls to pixel 1000.
                pictBrowser.ScrollToPoint(new Point((int)(pictBrowser.OriginalImageSize.Width * m_VisibleOthers[0].X),
                                                    (int)(pictBrowser.OriginalImageSize.Height * m_VisibleOthers[0].Y)));
            }
            ReDrawMap();
        }

        /// <summary>
        /// Событие изменения объекта в фильтре.
        /// </summary>
        /// <param name="sender">
        /// Отправитель
        /// </param>
        /// <param name="e">
        /// Аргументы события
        /// </param>
        private void OthersListControl1FocusedMarkerChanged(object sender, MarkerEventArgs e)
        {
            // The marker is selected first and then scrolled into view, both through the shared
            // path that search results also use.
            CurrentMarkerControl = e.Marker;
            ShowControl(e.Marker);
        }

        /// <summary>Событие показать метку в заданной точке</summary>
        /// <param name="marker">Маркер</param>
        private void ShowControl(MarkerControl marker)
        {
            // Like Others, marker positions are fractions of the original image size, scaled here
            // to a pixel point to scroll to.
            pictBrowser.ScrollToPoint(new Point((int)(pictBrowser.OriginalImageSize.Width * marker.XPercent),
                                                (int)(pictBrowser.OriginalImageSize.Height * marker.YPercent)));
        }

        /// <summary>Событие изменения текущей метки</summary>
        /// <param name="sender">Отправитель</param>
        /// <param name="e">Аргументы события</param>
        private void ChangeFocusedMarkerControl(object sender, EventArgs e)
        {
            // The sender must be a MarkerControl already in m_MarkerControls; anything else
            // selects nothing, but the map is still redrawn.
            var mc = sender as MarkerControl;
            if (mc != null)
            {
                foreach (MarkerControl mControl in m_MarkerControls)
                {
                    if (mControl == mc)
                    {
                        CurrentMarkerControl = mControl;
                        ShowControl(mControl);
                        break;
                    }
                }
            }
            ReDrawMap();
        }

        /// <summary>Изменение масштаба отображения карты</summary>
        /// <param name="newPercent">Новый масштаб</param>
        public void ChangeSize(int newPercent)
        {
            // Only the selected marker's control Location is moved here. For example, at a scaled
            // width of 2000 and XPercent 0.3 it goes to X = 600; the other markers are placed by
            // ReDrawMap.
            pictBrowser.ZoomPercent = newPercent;
            if (CurrentMarkerControl != null)
            {
                m_CurrentMarkerControl.Location = new Point(
                    (int)(pictBrowser.CurrentImageSize.Width * m_CurrentMarkerControl.XPercent),
                    (int)(pictBrowser.CurrentImageSize.Height * m_CurrentMarkerControl.YPercent));
            }
        }

        /// <summary>Изменился список отображаемых объектов</summary>
        /// <param name="sender">Отправитель</param>
        /// <param name="e">Аргументы события</param>
        public void CheckedTypesChanged(object sender, EventArgs e)
        {
            // Here the sender carries the new list itself, so it has to be a List<MarkerType> or
            // the cast throws.
            CheckedTypes = (List<MarkerType>)sender;
        }

        /// <summary>Заполнение кнопок просмотра объектов на панели управления</summary>
        /// <param name="iconsList">Коллекция иконок объектов</param>
        private void FillIconsList(ImageList iconsList)
        {
            imglstIcons = iconsList;
            searchControl1.IconsList = imglstIcons;
            int index = 0;
            // The loop stops before the last image, so the last icon gets no type button. With
            // five images, buttons are made for indexes 0 to 3.
            for (int i = 0; i < imglstIcons.Images.Count - 1; i++)
            {
                Image im = imglstIcons.Images[i];
                // ToolStripItemCollection.Add(Image) creates a ToolStripButton, which is why the
                // new last item can be cast to one.
                toolStrip1.Items.Add(im);
                var toolbutton = (ToolStripButton)toolStrip1.Items[toolStrip1.Items.Count - 1];
                toolbutton.CheckOnClick = true;
                // The Tag holds the type index, which TypeButton_CheckedChanged and the
                // CheckedTypes setter turn back into a MarkerType.
                toolbutton.Tag = index;
                toolbutton.CheckedChanged += TypeButton_CheckedChanged;
                toolbutton.ToolTipText = m_MarkerManager.GetMarkerType(index).Caption;
                index++;
            }
        }

        /// <summary>Заполнение меток объектов карты</summary>
        private void FillObjects()
        {
            searchControl1.MarkerManager = m_MarkerManager;
            // The list is created anew, so any markers from an earlier call are dropped.
            m_MarkerControls = new List<MarkerControl>();
            // The reader is given the current image size along with both managers, which is why
            // the map image must already be loaded.
            var objectReader = new ObjectsReader(ObjectName, pictBrowser.CurrentImageSize, m_MarkerManager,
                                                 MarkerActiveTypesManager);

            foreach (MarkerControl mc in objectReader.MarkerControls)
            {
                AddMarkerControl(mc);
            }
            // searchControl1 gets the same list object, so later additions through
            // AddMarkerControl show up there without another assignment.
            searchControl1.MarkerControls = m_MarkerControls;
            // Others are read after the markers, because OthersReader is given the loaded marker
            // list.
            var othersReader = new OthersReader(ObjectName, m_MarkerControls);
            othersListControl1.MarkerTypesManager = m_MarkerManager;
            m_OthersInfo = othersReader.OthersInfo;
            othersListControl1.OthersInfo = m_OthersInfo;
        }

        /// <summary>Определение контрола метки по указанной позиции</summary>
        /// <param name="pt">Позиция</param>
        /// <returns>Возвращает контрол метки</returns>
        private MarkerControl GetMarkerControlByPoint(Point pt)
        {
            // The selected marker is tested first, so it wins over any other marker overlapping
            // the same point, and it matches even when its type is not checked.
            if (m_CurrentMarkerControl != null && m_CurrentMarkerControl.IsPointInThis(pt))
                return m_CurrentMarkerControl;
            foreach (MarkerControl mc in m_MarkerControls)
            {
                // For the other markers only the type filter decides whether they can be hit.
                if (IsTypeChecked(mc.ObjectType) && mc.IsPointInThis(pt))
                {
                    return mc;
                }
            }
            return null;
        }

        /// <summary>Определение метки в точке</summary>
        /// <param name="pt">Точка</param>
        /// <returns>Возвращает метку</returns>
        private Other GetOtherByPoint(Point pt)
        {
            // With no highlighted Others nothing can be hit, not even the selected Other.
            if (m_VisibleOthers == null)
                return null;
            if (m_CurrentOther != null && m_CurrentOther.IsPointInThis(pt)) return m_CurrentOther;
            foreach (Other other in m_VisibleOthers)
            {
                if (other.IsPointInThis(pt)) return other;
            }
            return null;
        }

        /// <summary>Определение меток в точке</summary>
        /// <param name="pt">Точка</param>
        /// <returns>Возвращает массив меток</returns>
        private Other[] GetOthersByPoint(Point pt)
        {
            var result = new List<Other>();
            // Returns an empty array instead of null, so the context menu can check Length
            // directly.
            if (m_VisibleOthers == null) return result.ToArray();
            foreach (Other other in m_VisibleOthers)
            {
                if (other.IsPointInThis(pt)) result.Add(other);
            }
            return result.ToArray();
        }

        /// <summary>Определение массива меток по заданной точке</summary>
        /// <param name="pt">Точка</param>
        /// <returns>Возвращает массив меток</returns>
        private MarkerControl[] GetMarkerControlsByPoint(Point pt)
        {
            var result = new List<MarkerControl>();
            foreach (MarkerControl mc in m_MarkerControls)
            {
                if (IsTypeChecked(mc.ObjectType) && mc.IsPointInThis(pt))
                {
                    result.Add(mc);
                }
            }
            return result.ToArray();
        }

        /// <summary>Проверяет можно ли отображать объект</summary>
        /// <returns>Возвращает флаг отображения указанного типа объекта</returns>
        private bool IsTypeChecked(MarkerType objType)
        {
            // With no type list, every type counts as unchecked and every marker stays hidden.
            if (m_CheckedTypes == null)
            {
                return false;
            }
            return m_CheckedTypes.IndexOf(objType) > -1;
        }

        /// <summary>Проверяет можно ли отображать объект с данной меткой активности</summary>
        /// <param name="activeType">Тип маркера активности</param>
        /// <returns>Возвращает флаг отображения указанного типа объекта по  метке активности</returns>
        private bool IsTypeActive(MarkerActiveType activeType)
        {
            if (m_ActiveTypes == null) return false;
            return m_ActiveTypes.Contains(activeType);
        }

        /// <summary>Проверяет можно ли отображать объект    </summary>
        /// <param name="mapObject">Объект</param>
        /// <returns>Возвращает флаг отображения указанного типа объекта</returns>
        private bool IsMapObjectCanVisibled(MarkerControl mapObject)
        {
            // A marker is shown only when its type is checked and its activity type is enabled in
            // the filter drop-down.
            return IsTypeChecked(mapObject.ObjectType) && IsTypeActive(mapObject.ActiveType);
        }

        /// <summary>
        /// Событие перемещения Большой карты
        /// </summary>
        /// <param name="sender">
        /// Отправитель
        /// </param>
        /// <param name="e">
        /// Аргументы события
        /// </param>
        private void LittleMapDoBigMapAutoScrollTo(object sender, EventArgs e)
        {
            // The mini-map sends an object array as the sender: its own size first, then the
            // clicked point.
            var objects = (object[])sender;
            Size sizeLittleMap = (Size)objects[0];
            Point p = (Point)objects[1];
            // Scales the mini-map point to the big image and subtracts half the view so the point
            // ends up centred. For example, a mini-map width of 200, point X = 50 and an image
            // width of 2000 give 500, and a 400 px view gives X = 300. All of this is integer
            // arithmetic.
            var newLocation = new Point((p.X * pictBrowser.CurrentImageSize.Width) / sizeLittleMap.Width - pictBrowser.SizeWithOutScrolls.Width / 2,
                                        (p.Y * pictBrowser.CurrentImageSize.Height) / sizeLittleMap.Height - pictBrowser.SizeWithOutScrolls.Height / 2);
            pictBrowser.ScrollPosition = newLocation;
            // ScrollChanged is called directly here, so PictBrowserScrollChanged, hooked in Init,
            // updates the mini-map rectangle and redraws the markers.
            pictBrowser.ScrollChanged(null, EventArgs.Empty);
        }

        /// <summary>Загрузка картинки для карты</summary>
        private void LoadMapImage()
        {
            // JPG is tried first and PNG is used only when no JPG exists.
            string path = ObjectsReader.ImagePathJPG(ObjectName);
            if (!File.Exists(path))
            {
                path = ObjectsReader.ImagePathPNG(ObjectName);
                if (!File.Exists(path))
                    throw new NotFoundMapException(Lng.MapFileNotFound);
            }
            // Image.FromFile keeps the file open for as long as the image object lives.
            var img = Image.FromFile(path);
            pictBrowser.OriginalImage = img;
            littleMapControl1.Bigmap = pictBrowser.OriginalImage;
        }

        /// <summary>Событие изменения статуса просмотра типа объекта</summary>
        /// <param name="sender">Отправитель</param>
        /// <param name="e">Аргументы события</param>
        private void TypeButton_CheckedChanged(object sender, EventArgs e)
        {
            // The button's Tag is the type index set in FillIconsList.
            MarkerType markerType = m_MarkerManager.GetMarkerType((int)((ToolStripButton)sender).Tag);
            if (((ToolStripButton)sender).Checked)
            {
                // A type is added only if it is missing, so m_CheckedTypes holds no duplicates
                // from button clicks.
                if (!m_CheckedTypes.Contains(markerType))
                {
                    m_CheckedTypes.Add(markerType);
                }
            }
            else
            {
                m_CheckedTypes.Remove(markerType);
            }

            // False while CheckedTypes or ChangeCheckObjectTypes are syncing the buttons; those
            // callers then do one refresh of their own.
            if (m_BIsNeedChangeVisibleByTypeCheck)
            {
                SetVisibleForObjects();
                searchControl1.UpdateData();
                ReDrawMap();
            }
        }

        /// <summary>Событие изменения метки</summary>
        /// <param name="sender">Отправитель</param>
        /// <param name="e">Аргументы события</param>
        private void markerEditControl1_ObjectChanged(object sender, EventArgs e)
        {
            // Any edit in the marker panel writes the whole marker list back out.
            SaveObjects();
        }

        /// <summary>Событие двойного щелчка по метке</summary>
        /// <param name="sender">Отправитель</param>
        /// <param name="e">Аргументы события</param>
        private void McDoubleClick(object sender, EventArgs e)
        {
            var mc = (MarkerControl)sender;
            // MapGate names another map, and the request is raised only when that map's data file
            // exists. The map name is passed on as the sender.
            if (File.Exists(ObjectsReader.DataPath(mc.MapGate)))
            {
                EventShowMap(mc.MapGate, EventArgs.Empty);
            }
        }

        /// <summary>Событие удаления метки</summary>
        /// <param name="sender">Отправитель</param>
        /// <param name="e">Аргументы события</param>
        private void McObjectDelete(object sender, EventArgs e)
        {
            // The edit panel and the selection are cleared before removal, so no panel stays bound
            // to the deleted marker.
            markerEditControl1.ClearData();
            CurrentMarkerControl = null;
            // The sender must be in the list: IndexOf returns -1 otherwise, and RemoveAt(-1)
            // throws ArgumentOutOfRangeException.
            m_MarkerControls.RemoveAt(m_MarkerControls.IndexOf((MarkerControl)sender));
            searchControl1.MarkerControls = m_MarkerControls;
            // Forces a fresh buffer copy, so the next redraw starts from a clean visible image.
            m_BufferImg = null;
            ReDrawMap();
            SaveObjects();
        }

        /// <summary>Изменилось местоположение метки</summary>
        /// <param name="sender">Отправитель</param>
        /// <param name="e">Аргументы события</param>
        private void McObjectLocationChanged(object sender, EventArgs e)
        {
            ReDrawMap();
        }

        /// <summary>Изменился тип метки</summary>
        /// <param name="sender">Отправитель</param>
        /// <param name="e">Аргументы события</param>
        private void McObjectTypeChanged(object sender, EventArgs e)
        {
            var mc = (MarkerControl)sender;
            // Only the type filter is applied here; the search control is then given the list
            // again so it picks up the new type.
            mc.MarkerVisible = IsTypeChecked(mc.ObjectType);
            searchControl1.MarkerControls = m_MarkerControls;
            ReDrawMap();
        }

        /// <summary>Перерисовка карты</summary>
        public void ReDrawMap()
        {
            // Suppressed while MapOptions is applying its values, and skipped before FillObjects
            // has created the marker list.
            if (!m_NeedRedrawMap) return;
            if (m_MarkerControls == null) return;
            Graphics g;
            try
            {
                // The first redraw clones the visible image. Later ones paint the current visible
                // image over the reused buffer before the markers are drawn on top again.
                if (m_BufferImg == null)
                {
                    m_BufferImg = (Image)pictBrowser.VisibleImage.Clone();
                }
                else
                {
                    using (Graphics buffer = Graphics.FromImage(m_BufferImg)) buffer.DrawImage(pictBrowser.VisibleImage, 0, 0);
                }
                g = Graphics.FromImage(m_BufferImg);
            }
            catch
            {
                // Any failure while copying or opening the image is reported as a wrong map file
                // format.
                throw new Exception(Lng.WrongMapFileFormat);
            }

            // srcRect is in original-image pixels and is scaled by the zoom; multiplying before
            // dividing keeps integer truncation to the last step. For example, srcRect.X = 200 at
            // 150% gives 300.
            var rectVisible = new Rectangle(pictBrowser.srcRect.X * pictBrowser.ZoomPercent / 100,
                                            pictBrowser.srcRect.Y * pictBrowser.ZoomPercent / 100,
                                            pictBrowser.srcRect.Width * pictBrowser.ZoomPercent / 100,
                                            pictBrowser.srcRect.Height * pictBrowser.ZoomPercent / 100);

            foreach (MarkerControl mc in m_MarkerControls)
            {
                // The selected marker is skipped here and drawn after the Others, so it ends up on
                // top of everything.
                if (!mc.MarkerVisible || mc == CurrentMarkerControl) continue;
                mc.DrawObjectControl(g, pictBrowser.CurrentImageSize, rectVisible, pictBrowser.ZoomPercent, false);
            }
            if (m_VisibleOthers != null)
            {
                foreach (Other other in m_VisibleOthers)
                {
                    other.Draw(g, pictBrowser.CurrentImageSize, rectVisible, false);
                }
            }
            if (CurrentMarkerControl != null)
            {
                // The selected marker's visibility is recomputed on every redraw, so filter
                // changes apply to it at once.
                CurrentMarkerControl.MarkerVisible = IsMapObjectCanVisibled(CurrentMarkerControl);
                CurrentMarkerControl.DrawObjectControl(g, pictBrowser.CurrentImageSize, rectVisible, pictBrowser.ZoomPercent, false);
            }
            g.Dispose();

            // The buffer itself is handed to the browser, and the next redraw draws into this same
            // object again.
            pictBrowser.VisibleImage = m_BufferImg;
        }

        /// <summary>Сохранить карту с метками в графический файл</summary>
        /// <param name="filePath">Имя файла для снимка</param>
        private void SaveToImage(string filePath)
        {
            if (m_MarkerControls == null) return;
            Image newImage;
            Graphics g;
            try
            {
                // The snapshot is drawn on a full-size copy of the original image, not on the
                // zoomed view, and the final true argument marks the drawing as file output.
                newImage = (Image)pictBrowser.OriginalImage.Clone();
                g = Graphics.FromImage(newImage);
            }
            catch
            {
                throw new Exception(Lng.WrongMapFileFormat);
            }

            // Every marker and Other is placed on the whole original image, whatever the view.
            var rectVisible = new Rectangle(new Point(0, 0), pictBrowser.OriginalImageSize);

            foreach (MarkerControl mc in m_MarkerControls)
            {
                if (!mc.MarkerVisible || mc == CurrentMarkerControl) continue;
                // The original image size is passed here in place of the scaled size, so markers
                // land at their full-resolution positions.
                mc.DrawObjectControl(g, pictBrowser.OriginalImageSize,rectVisible, pictBrowser.ZoomPercent, true);
            }
            if (m_VisibleOthers != null)
            {
                foreach (Other other in m_VisibleOthers)
                {
                    other.Draw(g, pictBrowser.OriginalImageSize, rectVisible, true);
                }
            }
            // Unlike ReDrawMap, the selected marker is drawn only when it is already visible; its
            // visibility is not recomputed.
            if (CurrentMarkerControl != null && CurrentMarkerControl.MarkerVisible)
            {
                CurrentMarkerControl.DrawObjectControl(g, pictBrowser.OriginalImageSize, rectVisible, pictBrowser.ZoomPercent, true);
            }
            newImage.Save(filePath);
            g.Dispose();
            newImage.Dispose();
            // Drawing for the file moved the hit-test positions; the view's ones are restored.
            ReDrawMap();
        }

        /// <summary>Событие сохранения меток</summary>
        public void SaveObjects()
        {
            // The write happens in the ObjectsWriter constructor; the instance is not kept.
            new ObjectsWriter(ObjectName, m_MarkerControls);
        }

        /// <summary>Аудит флагов отображения объекта на карте</summary>
        private void SetVisibleForObjects()
        {
            foreach (MarkerControl mc in m_MarkerControls)
            {
                // Applies both filters to every marker, and fails while m_MarkerControls is still
                // null.
                mc.MarkerVisible = IsMapObjectCanVisibled(mc);
            }
        }

        /// <summary>Событие изменения типа отображения на карте</summary>
        /// <param name="isShow">Флаг нового отображения</param>
        private void ShowTitles(bool isShow)
        {
            foreach (MarkerControl mc in m_MarkerControls)
            {
                mc.ShowCaption = isShow;
            }
            ReDrawMap();
        }

        /// <summary>Событие щелчка по картинке</summary>
        /// <param name="sender">Отправитель</param>
        /// <param name="e">Аргументы события</param>
        private void pictBrowser_MouseClick(object sender, MouseEventArgs e)
        {
            // A click on the already selected Other keeps it selected, even when a marker lies
            // under the same point.
            if ((m_CurrentOther != null) && (m_CurrentOther.IsPointInThis(e.Location))) return;
            MarkerControl mc = GetMarkerControlByPoint(e.Location);
            // Markers take priority over Others. A click on empty space changes nothing, so the
            // current selection stays.
            if (mc == null)
            {
                Other other = GetOtherByPoint(e.Location);
                if (other != null) CurrentOther = other;
            }
            else CurrentMarkerControl = mc;
        }

        /// <summary>Событие нажатия кнопки мыши на картинке</summary>
        /// <param name="sender">Отправитель</param>
        /// <param name="e">Аргументы события</param>
        private void pictBrowser_MouseDown(object sender, MouseEventArgs e)
        {
            // Kept for the context menu, for new-marker placement and for the double-click check,
            // since those handlers get no mouse position of their own.
            LastMouseEventArgs = e;
            if (e.Button == MouseButtons.Right)
            {
                // A right click selects the marker under the cursor before the context menu opens,
                // which lets the hide-other-types item appear for it.
                MarkerControl mc = GetMarkerControlByPoint(e.Location);
                if (mc == null) return;
                CurrentMarkerControl = mc;
            }
        }

        /// <summary>Событие открытия контекстного меню</summary>
        /// <param name="sender">Отправитель</param>
        /// <param name="e">Аргументы события</param>
        private void contextMenuStrip1_Opening(object sender, CancelEventArgs e)
        {
            MarkerControl[] mcs = GetMarkerControlsByPoint(LastMouseEventArgs.Location);
            Other[] others = GetOthersByPoint(LastMouseEventArgs.Location);
            // The menu is rebuilt on every opening, so the designer's item is replaced by a new
            // add item wired to the same handler.
            contextMenuStrip1.Items.Clear();
            var add = new ToolStripMenuItem(Lng.AddMarker);
            add.Click += toolStripMenuItem1_Click;
            contextMenuStrip1.Items.Add(add);
            if (mcs.Length > 0)
            {
                // A submenu appears only when markers lie under the point, and its caption shows
                // their count; for example three overlapping markers give "(3)".
                var tsmiMarkers = new ToolStripMenuItem(string.Format(Lng.Markers +" ({0})", mcs.Length));
                foreach (MarkerControl mc in mcs)
                {
                    var tsmi = new ToolStripMenuItem(mc.Caption) { Tag = mc };
                    tsmi.Image = m_MarkerManager.MarkerIcons.Images[m_MarkerManager.GetMarkerTypeIndex(mc.ObjectType)];
                    tsmi.Click += MarkerItemClick;
                    tsmiMarkers.DropDownItems.Add(tsmi);
                }
                contextMenuStrip1.Items.Add(tsmiMarkers);
            }
            if (others.Length > 0)
            {
                // Others have no type icon, so the submenu and each of its items use the last
                // image in the marker manager's icon list.
                var tsmiOthers =
                    new ToolStripMenuItem(string.Format("Метки ({0})", others.Length))
                        {
                            Image =
                                m_MarkerManager.MarkerIcons.Images[
                                    m_MarkerManager.MarkerIcons.Images.Count -
                                    1]
                        };
                foreach (Other other in others)
                {
                    var tsmi = new ToolStripMenuItem(other.Caption)
                                       {
                                           Tag = other,
                                           Image =
                                               m_MarkerManager.MarkerIcons.Images[
                                                   m_MarkerManager.MarkerIcons.Images.Count -
                                                   1]
                                       };
                    tsmi.Click += OtherItemClick;
                    tsmiOthers.DropDownItems.Add(tsmi);
                }
                contextMenuStrip1.Items.Add(tsmiOthers);
            }
            // This item appears only when the click point is inside the selected marker, which the
            // right-click in pictBrowser_MouseDown makes the usual case.
            if (m_CurrentMarkerControl != null && m_CurrentMarkerControl.IsPointInThis(LastMouseEventArgs.Location))
            {
                var newItem = new ToolStripMenuItem("Скрыть все типы кроме выбранного");
                newItem.Click += TsmiHideAllBySelectedClick;
                contextMenuStrip1.Items.Add(newItem);
            }
        }

        private void OtherItemClick(object sender, EventArgs e)
        {
            // Selecting an Other through the property also clears any selected marker.
            CurrentOther = ((ToolStripMenuItem)sender).Tag as Other;
        }

        private void TsmiHideAllBySelectedClick(object sender, EventArgs e)
        {
            // A new list holding only the selected marker's type goes through the CheckedTypes
            // setter, which unchecks all other type buttons and redraws.
            CheckedTypes = new List<MarkerType>(new[] {m_CurrentMarkerControl.ObjectType});
        }

        /// <summary>Событие щелчка по элементу в контекстном меню</summary>
        /// <param name="sender">Отправитель</param>
        /// <param name="e">Аргументы события</param>
        private void MarkerItemClick(object sender, EventArgs e)
        {
            // Picks the marker stored in the item's Tag from the overlap submenu.
            CurrentMarkerControl = (MarkerControl)((ToolStripMenuItem)sender).Tag;
        }

        /// <summary>Щелчок по кнопке отображения названий</summary>
        /// <param name="sender">Отправитель</param>
        /// <param name="e">Аргументы события</param>
        private void tsbTitles_Click(object sender, EventArgs e)
        { }

        /// <summary>Сделать снимок карты и вывести его в файл</summary>
        /// <param name="sender">Отправитель</param>
        /// <param name="e">Аргументы события</param>
        private void tbSaveToFile_Click(object sender, EventArgs e)
        {
            // The snapshot is written only when the user confirms a file name.
            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                SaveToImage(saveFileDialog1.FileName);
            }
        }

        /// <summary>Добавление новой метки</summary>
        /// <param name="sender">Отправитель</param>
        /// <param name="e">Аргументы события</param>
        private void toolStripMenuItem1_Click(object sender, EventArgs e)
        {
            AddNewMarkerControl();
        }

        /// <summary>Событие изменения трэкбара масштабирования</summary>
        /// <param name="sender">Отправитель</param>
        /// <param name="e">Аргументы события</param>
        private void trackBar1_ValueChanged(object sender, EventArgs e)
        {
            // Resizes the picture first, then shows the new percent both as the tooltip and in the
            // label.
            ChangeSize(trackBar1.Value);
            toolTip1.SetToolTip(trackBar1, trackBar1.Value + @"%");
            lblPercent.Text = trackBar1.Value + @"%";
        }

        /// <summary>Событие изменения выбора отображения заголовков</summary>
        /// <param name="sender">Отправитель</param>
        /// <param name="e">Аргументы события</param>
        private void tsbTitles_CheckedChanged(object sender, EventArgs e)
        {
            // Every marker's caption flag follows the button, and then the map is redrawn once.
            ShowTitles(tsbTitles.Checked);
        }

        /// <summary>Выбрать все типы объектов</summary>
        /// <param name="sender">Отправитель</param>
        /// <param name="e">Аргументы события</param>
        private void выбратьВсеToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ChangeCheckObjectTypes(1);
        }

        /// <summary>Инвертировать выбор типов объектов</summary>
        /// <param name="sender">Отправитель</param>
        /// <param name="e">Аргументы события</param>
        private void инвертироватьВыборToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ChangeCheckObjectTypes(2);
        }

        /// <summary>Снять выбор со всех типов объектов</summary>
        /// <param name="sender">Отправитель</param>
        /// <param name="e">Аргументы события</param>
        private void снятьВыборСоВсехToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ChangeCheckObjectTypes(0);
        }

        private void OthersListControl1DoShowOtherInfo(object sender, OtherEventArgs e)
        {
            ShowOtherInfo(e.Other);
        }

        private void ShowOtherInfo(Other other)
        {
            // The form is created once, and its focus handler is subscribed only then, so repeated
            // calls do not add duplicate subscriptions.
            if (m_OtherForm == null)
            {
                m_OtherForm = new OtherForm();
                m_OtherForm.otherControl1.FocusedMarkerChanged += OthersListControl1FocusedMarkerChanged;
            }
            m_OtherForm.otherControl1.MarkerTypesManager = m_MarkerManager;
            m_OtherForm.otherControl1.OthersInfo = m_OthersInfo;
            m_OtherForm.otherControl1.Other = other;
            // Shown modally, so the map waits until the dialog closes.
            m_OtherForm.ShowDialog();
        }

        private void pictBrowser_DoubleClick(object sender, EventArgs e)
        {
            // A selected Other takes priority; a marker is opened only when no Other is selected.
            if (CurrentOther !=null)
            {
                ShowOtherInfo(CurrentOther);
            }

            else
            {
                if (CurrentMarkerControl == null) return;
                // The double-click counts only when the last mouse-down point is inside the
                // selected marker, and then it follows that marker's map link.
                if (CurrentMarkerControl.IsPointInThis(LastMouseEventArgs.Location))
                {
                    McDoubleClick(CurrentMarkerControl, EventArgs.Empty);                    
                }
            }
        }

        private void pictBrowser_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyData includes modifier keys, so only a plain Delete press matches, not
            // Shift+Delete.
            if(e.KeyData == Keys.Delete)
            {
                if (m_CurrentMarkerControl != null) m_CurrentMarkerControl.Delete();
            }
        }

        private void pictBrowser_MouseMove(object sender, MouseEventArgs e)
        {
        }
   }
}
