/*
 * Keeps a free-form board of shortcut links to files, folders and web addresses on a WPF canvas,
 * and stores it as XML beside the executable. Dropped files and entered addresses become
 * LinkControl items built by DrawResult. Each item holds an icon, a caption, a hidden edit box and
 * a context menu, with a LinkEntity tagged on the caption, and clicking a caption hands its path
 * to Process.Start. The selectedLink list is the shared state: a right-click or a rubber-band
 * rectangle fills it, a plain click clears it, and drag moves, Delete, recolouring and the
 * alignment buttons act on it. saveLinkData writes canvas positions and colours into config.xml
 * and LinkDataLoading rebuilds the canvas from that file; the constructor falls back to dated
 * backups when it cannot parse it, and the window size goes to xy.xml.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using ZendaTo.Controls;
using ZendaTo.Design;
using ZendaTo.Properties;
using ZendaTo.Util;
using EldaVel;
using DevAssidentApp.Model;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Threading;
using System.Windows.Media;
using System.Xml;

namespace DevAssidentApp.Design
{
    public partial class DragDropSample : Window, IDisposable
    {
        /// <summary>
        /// Press position in gridCanvas coordinates; both the drag threshold test and the adorner
        /// offsets are measured from this point.
        /// </summary>
        private Point _startPoint;
        /// <summary>
        /// Canvas left of the dragged link when the drag began; DragFinished adds the adorner's
        /// final horizontal offset to it.
        /// </summary>
        private double _originalLeft;
        /// <summary>
        /// Canvas top of the dragged link when the drag began; DragFinished adds the adorner's
        /// final vertical offset to it.
        /// </summary>
        private double _originalTop;
        /// <summary>
        /// True from a left press on a link icon until release or Escape; the canvas mouse-move
        /// handler does nothing while it is false.
        /// </summary>
        private Boolean _isDown;
        /// <summary>
        /// Becomes true only once the pointer has passed the system minimum drag distance, so a
        /// plain click on an icon never creates an adorner.
        /// </summary>
        private Boolean _isDragging;
        /// <summary>
        /// The link being moved: the LinkControl around the pressed icon, not the icon itself.
        /// </summary>
        private UIElement _originalElement;
        /// <summary>
        /// Distance the pointer must travel, in window units, before a left press on the window
        /// turns into a rubber-band selection. It is compared with the straight-line length, so a
        /// move of 3 across and 4 down (length 5) does not start one.
        /// </summary>
        private static readonly double DragThreshold = 5;

        /// <summary>
        /// Adorner shown over the dragged link during a drag; it is null outside a drag.
        /// </summary>
        private SimpleCircleAdorner _overlayElement;

        /// <summary>
        /// Current selection, shared by dragging, Delete, the context menu, the brush picker and
        /// the alignment buttons. Its order is the order in which links were added, and the spacing
        /// buttons follow that order.
        /// </summary>
        private List<LinkControl> selectedLink = new List<LinkControl>();
        /// <summary>
        /// Toggled by BtnEditMode_Click; it decides whether that click grows the links and shows
        /// their edit boxes or shrinks them back.
        /// </summary>
        private bool _editMode = false;

        /// <summary>
        /// Lets Dispose(bool) run its body only once.
        /// </summary>
        private bool disposed = false;

        /// <summary>
        /// Set true by SetEvent and false by Dispose, recording whether the window-level handlers
        /// are attached.
        /// </summary>
        public bool existEvent = true;

        /// <summary>
        /// Tick counter shared by every timer that ShowMessage starts.
        /// </summary>
        private int _msg_count = 0;
        #region Multi Select

        /// <summary>
        /// Set by a left press that reaches Window_MouseDown. A press on a link icon is handled
        /// earlier in the canvas preview handler, so it never sets this.
        /// </summary>
        private bool isLeftMouseButtonDownOnWindow = false;
        /// <summary>
        /// True once the window press has moved past DragThreshold; on release it decides whether a
        /// selection is applied or the selection is cleared.
        /// </summary>
        private bool isDraggingSelectionRect = false;
        private bool isLeftMouseDownOnRectangle = false;
        private bool isLeftMouseAndControlDownOnRectangle = false;
        private bool isDraggingRectangle = false;
        /// <summary>
        /// Window-relative point of the press; it stays the fixed corner of the rubber band.
        /// </summary>
        private Point origMouseDownPoint;
        #endregion

        /// <summary>
        /// Set by the Deactivated and Activated handlers to track whether the window currently has
        /// focus.
        /// </summary>
        public bool _isDeactivated = false;
        public DragDropSample()
        {
            // Must run first, because LinkDataLoading below draws on gridCanvas.
            InitializeComponent();

            string start_path = AppDomain.CurrentDomain.BaseDirectory;

            // Allows up to 99 attempts. Each failed load copies the backup from one more day back
            // over config.xml and tries again, so i = 1 looks for yesterday's file and i = 2 for
            // the day before. A missing config.xml counts as success and ends the loop at once.
            for (int i = 1; i < 100; i++)
            {

                if (!LinkDataLoading())
                {
                    // 최근 파일 다시 로딩 시도
                    string path = start_path + "/data_backup/" + DateTime.Now.AddDays(i * (-1)).ToString("yyyyMMdd") + "_config.xml";
                    // The copy only happens when that day's backup exists; if it does not, the
                    // next pass reloads the same file and looks one day further back.
                    if (FileUtil.FileExist(path))
                    {
                        FileUtil.FileCopy(path, start_path+"/config.xml");
                    }
                }
                else
                {
                    break;
                }
            }
            
            
            // The window size from xy.xml is applied after the links are drawn.
            PropertyLoading();


            // The constructor attaches only these two handlers; the drop, mouse, load and
            // activation handlers are attached in SetEvent.
            this.KeyDown += new KeyEventHandler(DragDropSample_KeyDown);
            brushPicker.brushSelectionBox.SelectionChanged += new SelectionChangedEventHandler(brushSelectionBox_SelectionChanged);
        }

        /// <summary>
        /// brushSelectionBox_SelectionChanged
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void brushSelectionBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (selectedLink == null) return;
            // Only the panel background of each selected link is recoloured. The border takes the
            // same colour when UnSelectControl resets it, and saveLinkData stores the background
            // as COLOR.
            foreach (LinkControl node in selectedLink)
            {
                ((StackPanel)node.Child).Background = brushPicker.SelectedBrush;    
            }
            
        }
        /// <summary>
        /// DragDropSample_KeyDown
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DragDropSample_KeyDown(object sender, KeyEventArgs e)
        {
            // Removed links leave the canvas only; config.xml still lists them until the next
            // save.
            if(e.Key == Key.Delete)
            {
                // Removes every selected link from the canvas, then empties the selection.
                foreach (LinkControl node in selectedLink)
                {
                    gridCanvas.Children.Remove(node);
                }
                selectedLink.Clear();
            }
        }

        /// <summary>
        /// Window_Closed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Window_Closed(object sender, EventArgs e)
        {
            EldaVel.DebugUtil.Log("Popup Closed : " + sender.GetHashCode());
            
            // Saves the links first, then writes the window size.
            saveLinkData();

            double width = this.Width;
            double height = this.Height;

            Console.WriteLine("width : " + width + ", height : " + height);
            XmlDocument doc = new XmlDocument();

            XmlNode newElem = doc.CreateElement("", "Source", "");
            doc.AppendChild(newElem);
            XmlNode rootNode = doc.DocumentElement;

            XmlElement newElement = doc.CreateElement("Item");
            newElement.SetAttribute("WIDTH", width.ToString());
            newElement.SetAttribute("HEIGHT", height.ToString());
            newElement.InnerText = "Content";
            rootNode.AppendChild(newElement);
            
            String exeLocation = AppDomain.CurrentDomain.BaseDirectory;
            // Overwritten on every call; PropertyLoading reads it back at the next start.
            doc.Save(exeLocation + "xy.xml");
        }

        /// <summary>
        /// PropertyLoading
        /// </summary>
        public void PropertyLoading()
        {
            // Any error here, such as an Item without WIDTH or HEIGHT or an unreadable number, is
            // shown in a message box and leaves the size as it is.
            try
            {
                String exeLocation = AppDomain.CurrentDomain.BaseDirectory;
                // With no saved size the window keeps the size it was created with.
                if (!File.Exists(exeLocation + "xy.xml")) return;

                //XML 읽기
                XmlDocument doc = new XmlDocument();
                // Clearing the resolver stops the parser from fetching external resources
                // referenced by the file.
                doc.XmlResolver = null;
                doc.Load(exeLocation + "xy.xml");
                XmlNode parentNode = doc.DocumentElement;
                XmlNodeList nodeList = parentNode.ChildNodes;
                // Every Item is applied in turn, so when the file holds more than one, the last
                // one wins.
                foreach (XmlNode node in nodeList)
                {
                    double width = Convert.ToDouble(node.Attributes["WIDTH"].Value);
                    double height = Convert.ToDouble(node.Attributes["HEIGHT"].Value);

                    this.Width = width;
                    this.Height = height;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            }

        /// <summary>
        /// Left empty, so entering the window keeps the default drag effect.
        /// </summary>
        private void Window_DragEnter(object sender, DragEventArgs e)
        {
        }
        private void Window_DragOver(object sender, DragEventArgs e)
        {
            System.Diagnostics.Debug.WriteLine("Target Form Drag Over: " + "X:" + e.GetPosition(this).X + ", Y:" + e.GetPosition(this).Y + ", ITEM:" + e.Data.GetData(DataFormats.Text));
            // A payload without string data is refused with None; a string payload keeps the
            // default effect.
            if (!e.Data.GetDataPresent(typeof(String)))
            {
                e.Effects = DragDropEffects.None;
                System.Diagnostics.Debug.WriteLine("\t\t -----None - no string data.");
            }
        }

        /// <summary>
        /// Window_Drop
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Window_Drop(object sender, DragEventArgs e)
        {
            // File drops report Copy and Scroll back to the drag source.
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                e.Effects = DragDropEffects.Copy | DragDropEffects.Scroll;
            }
            System.Diagnostics.Debug.WriteLine("Target Form Dropped");

            string content = null;
            string path = null;
            string type = null;



            // Data that is not a file list is ignored: nothing is drawn or saved.
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                String[] files = (String[])e.Data.GetData(DataFormats.FileDrop);
                // i shifts each further file 30 units down from the drop point. Three files
                // dropped at (120, 40) land at tops 40, 70 and 100, all at left 120.
                int i = 0;
                foreach (string file in files)
                {
                    // File.GetAttributes throws for a path that does not exist, and nothing here
                    // catches it.
                    FileType fileType = isFileOrDir(file);

                    content = FileUtil.getFileName(file);
                    path = file;
                    type = fileType.ToString();

                    
                    
                    Console.WriteLine(file);
                        
                    // The drop position is truncated to whole units.
                    Point coord = new Point((int)e.GetPosition(this).X, (int)e.GetPosition(this).Y);
                    // The width of 100 passed here is not used; DrawResult sizes the link from its
                    // caption.
                    DrawResult(coord.X, coord.Y + (30 * i), 100, 20, content, path, type);
                    i++;
                }
                // Saved once, after all dropped files are drawn.
                saveLinkData();
            }
            

        }

        /// <summary>
        /// DrawResult
        /// </summary>
        /// <param name="left"></param>
        /// <param name="top"></param>
        /// <param name="width"></param>
        /// <param name="height"></param>
        /// <param name="content"></param>
        /// <param name="path"></param>
        private void DrawResult(double left, double top, int width, int height, string content, string path, string type)
        {
            // Passing white selects the default look: a red border and no background.
            DrawResult(left, top, width, height, content, path, type, Brushes.White);
        }

        /// <summary>
        /// Builds one link: a LinkControl holding a horizontal panel with the icon at index 0, the
        /// caption TextBlock at index 1 and the hidden TextBox at index 2. saveLinkData,
        /// tbe_TextChanged and BtnEditMode_Click index the children by these positions. color must
        /// be a SolidColorBrush, because it is cast to one below.
        /// </summary>
        private void DrawResult(double left, double top, int width, int height, string content, string path, string type,  Brush color)
        {
            // One LinkEntity is tagged on both the caption and the edit box, so editing the
            // caption changes the object that saveLinkData later writes.
            LinkEntity bean = new LinkEntity();
            bean.Caption = content;
            bean.Path = path;
            bean.Type = type;
            bean.Color = color;

            LinkControl border = new LinkControl();
            border.BorderThickness = new Thickness(1);
            border.BorderBrush = Brushes.Red;
            // The width argument is ignored here; the width comes from the caption text.
            border.Width = getContentWidth(content);
            border.Height = height;
            
            StackPanel panel = new StackPanel();
            panel.Orientation = Orientation.Horizontal;

            // A white brush keeps the red border and leaves the panel background unset.
            // saveLinkData then reads that background as null, and createXml writes it as opaque
            // white.
            if (((SolidColorBrush)color).Color != Colors.White)
            {
                panel.Background = bean.Color;
                border.BorderBrush = bean.Color;
            }

            Image img = new Image();
            // The blank-file image is the default; it remains when the type is null or is not one
            // of the three checked values.
            System.Drawing.Bitmap bitmap = ZendaTo.Properties.Resources.blankFile;
            if (type == FileType.DIR.ToString()) bitmap = ZendaTo.Properties.Resources.folder;
            if (type == FileType.URL.ToString()) bitmap = ZendaTo.Properties.Resources.ie_image;
            if (type == FileType.FILE.ToString())
            {

                // For files the icon is chosen by comparing the extension text with the EXTTYPE
                // names; an extension that matches none keeps the blank image.
                String pathExt = FileUtil.GetExt(path);
                if (pathExt == EXTTYPE.TXT.ToString()) bitmap = ZendaTo.Properties.Resources.ico_txt;
                else if (pathExt == EXTTYPE.XLS.ToString()) bitmap = ZendaTo.Properties.Resources.excel;
                else if (pathExt == EXTTYPE.XLSX.ToString()) bitmap = ZendaTo.Properties.Resources.excel;
                else if (pathExt == EXTTYPE.DOC.ToString()) bitmap = ZendaTo.Properties.Resources.word;
                else if (pathExt == EXTTYPE.PPT.ToString()) bitmap = ZendaTo.Properties.Resources.ppt;
                else if (pathExt == EXTTYPE.PPTX.ToString()) bitmap = ZendaTo.Properties.Resources.ppt;
                else if (pathExt == EXTTYPE.PDF.ToString()) bitmap = ZendaTo.Properties.Resources.ico_pdf;
                else if (pathExt == EXTTYPE.JPG.ToString()) bitmap = ZendaTo.Properties.Resources.ico_jpg;
                else if (pathExt == EXTTYPE.MP3.ToString()) bitmap = ZendaTo.Properties.Resources.mp3;
                else if (pathExt == EXTTYPE.XML.ToString()) bitmap = ZendaTo.Properties.Resources.xml1;
            }

            img.Source = ImageUtil.ToBitmapSource(bitmap);

            // The cursor change marks the icon as the drag handle;
            // gridCanvas_PreviewMouseLeftButtonDown starts moves only from an Image.
            img.MouseEnter += new MouseEventHandler(img_MouseEnter);
            img.MouseLeave += new MouseEventHandler(img_MouseLeave);

            panel.Children.Add(img);

            TextBlock tb = new TextBlock();
            tb.Text = bean.Caption;
            tb.Tag = bean;
            tb.Margin = new Thickness(5, 0, 0, 0);
            panel.Children.Add(tb);

            ToolTip tt = new ToolTip();
            tt.Content = bean.Path;            
            tb.ToolTip = tt;
            
            // The editor stays collapsed until BtnEditMode_Click swaps it with the caption.
            TextBox tbe = new TextBox();
            tbe.Text = bean.Caption;
            tbe.Tag = bean;
            tbe.Margin = new Thickness(5, 0, 0, 0);
            tbe.TextChanged += new TextChangedEventHandler(tbe_TextChanged);
            tbe.Visibility = Visibility.Collapsed;
            panel.Children.Add(tbe);

            border.Child = panel;

            // A left click on the caption runs LinkTextBlock_Click through RelayCommand, with the
            // TextBlock as its parameter.
            MouseBinding clickBinding = new MouseBinding(new RelayCommand(LinkTextBlock_Click, tb),
                                                                      new MouseGesture(MouseAction.LeftClick));
            tb.InputBindings.Add(clickBinding);

            // The menu and its item are both tagged with the caption, so the handlers reach the
            // link by going up two Parent levels.
            ContextMenu cm = new ContextMenu();
            cm.Tag = tb;
            cm.Opened += new RoutedEventHandler(cm_Opened);
            MenuItem removeMenu = new MenuItem();
            removeMenu.Header = "remove";
            removeMenu.Tag = tb;
            removeMenu.Click += new RoutedEventHandler(removeMenu_Click);
            cm.Items.Add(removeMenu);

            tb.ContextMenu = cm;

            // The link is placed through the Canvas attached properties; saveLinkData, the move
            // code and the rubber band read the same properties back.
            gridCanvas.Children.Add(border);
            Canvas.SetLeft(border, left);
            Canvas.SetTop(border, top);

            


            
        }

        private void img_MouseLeave(object sender, MouseEventArgs e)
        {
            // Restores the normal cursor when the pointer leaves an icon.
            this.Cursor = Cursors.Arrow;
        }

        private void img_MouseEnter(object sender, MouseEventArgs e)
        {
            // Shows the move cursor while the pointer is over an icon.
            this.Cursor = Cursors.SizeAll;
        }

        private void tbe_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Runs on every keystroke in a link's edit box.
            TextBox tb = (sender as TextBox);
            (tb.Tag as LinkEntity).Caption = tb.Text;
            StackPanel parent = (tb.Parent as StackPanel);
            (parent.Children[1] as TextBlock).Text = tb.Text;

            // Edit mode adds 15 to the width, so 15 is added over the text width here too. The
            // width is recomputed from the new text on every keystroke.
            double contentWidth = getContentWidth(tb.Text) + 15;
            (parent.Parent as LinkControl).Width = contentWidth;
            
        }

        void cm_Opened(object sender, RoutedEventArgs e)
        {
            // Runs before the menu appears, so the right-clicked link is selected before "remove"
            // can be chosen.
            if(!((sender as ContextMenu).Tag is TextBlock)) return;
            try
            {
                TextBlock tb = (TextBlock)(sender as ContextMenu).Tag;
                LinkControl border = (((tb.Parent as StackPanel).Parent as LinkControl));

                // Becomes 1 when the right-clicked link is already in the selection.
                int selectedNode = 0;
                foreach (LinkControl node in selectedLink)
                {
                    if (node == border)
                    {
                        selectedNode++;
                        break;
                    }
                }
                // A link outside the selection replaces it as the only selected link. A
                // right-click inside a multi-selection keeps the whole group, so "remove" then
                // deletes all of it.
                if(selectedNode == 0)
                {
                    UnSelectControl();
                    SelectControl(border);    
                }

            }
            catch (Exception ex)
            {
                DebugUtil.Log(ex.Message);
            }
        }

        void removeMenu_Click(object sender, RoutedEventArgs e)
        {
            if (!((sender as MenuItem).Tag is TextBlock)) return;
            try
            {
                TextBlock tb = (TextBlock)(sender as MenuItem).Tag;
                LinkControl border = (((tb.Parent as StackPanel).Parent as LinkControl));

                // After cm_Opened the selection normally holds at least this link, so this branch
                // removes every selected link.
                if (selectedLink.Count >= 1)
                {
                    foreach (LinkControl node in selectedLink)
                    {
                        gridCanvas.Children.Remove(node);
                    }
                    selectedLink.Clear();
                }else{
                    // Without a selection, only the link that owns this menu is removed.
                    gridCanvas.Children.Remove((((tb.Parent as StackPanel).Parent as Border)));    
                }
                
            }catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }


        public void LinkTextBlock_Click(object obj)
        {
            // The TextBlock comes from the MouseBinding set up in DrawResult, and its Tag holds
            // the link's LinkEntity.
            TextBlock tb = obj as TextBlock;
            LinkEntity linkData = tb.Tag as LinkEntity;

            try
            {
                ShowMessage(linkData.Path);
                // The stored path, which may be a file, folder or address, is handed to
                // Process.Start; a failure such as a missing file is shown in a message box.
                System.Diagnostics.Process.Start(linkData.Path);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        public void ShowMessage(string msg)
        {
            // The label shows the path that was opened.
            LblMessage.Content = "Call [" + msg + "]";
            // Each call creates its own timer, which ticks every 500 ms until timer_Tick stops it.
            DispatcherTimer displayTimer = new DispatcherTimer();
            displayTimer.Interval = TimeSpan.FromMilliseconds(500);
            displayTimer.Tick += new EventHandler(timer_Tick);
            displayTimer.Start();
        }

        private void timer_Tick(object sender, EventArgs e)
        {
            // With one timer running, ticks one to three raise the count to 3 and the fourth tick,
            // about 2 seconds after the call, clears the label and stops the timer. The count is
            // shared, so timers that overlap shorten each other.
            if (_msg_count > 2)
            {
                _msg_count = 0;
                LblMessage.Content = "";
                (sender as DispatcherTimer).Stop();
                (sender as DispatcherTimer).Tick -= new EventHandler(timer_Tick);
            }
            else
            {
                _msg_count++;
            }
        }
        private void BtnSave_Click(object sender, RoutedEventArgs e)
        {
            // Writes the current canvas to config.xml on demand.
            saveLinkData();
        }

        // 데이터 저장
        public void saveLinkData()
        {

            // Reads positions and colours from the canvas into each link's LinkEntity, then writes
            // them all to config.xml.
            List<LinkEntity> data = new List<LinkEntity>();
            foreach (var child in gridCanvas.Children)
            {
                // Every Border child of the canvas is assumed to have the panel layout built in
                // DrawResult.
                if (child is Border)
                {
                    Border border = (Border)child;
                    
                    double left = Canvas.GetLeft(border);
                    double top = Canvas.GetTop(border);
                    
                    StackPanel panel = border.Child as StackPanel;
                    // Index 1 is the caption TextBlock, whose Tag holds the entity.
                    TextBlock tb = (TextBlock)panel.Children[1];
                    
                    LinkEntity linkData = tb.Tag as LinkEntity;
                    linkData.Left = left;
                    linkData.Top = top;
                    // For links drawn white the background was never set, so null is stored here.
                    linkData.Color = panel.Background;
                    
                    Console.WriteLine(linkData.Path);
                    data.Add(linkData);
                }
            }

            // The whole list replaces config.xml.
            createXml(data);
        }

        /// <summary>
        /// 목록을 XML에 저장
        /// </summary>
        /// <param name="data"></param>
        public void createXml(List<LinkEntity> data)
        {
            // Builds the XML from the entities and overwrites config.xml.
            EldaVel.DebugUtil.Log("createXML(), Save target link count : " + data.Count);
            // Build the XML nodes
            XmlDocument doc = new XmlDocument();

            // The root is Source, with one Item per link.
            XmlNode newElem = doc.CreateElement("", "Source", "");
            doc.AppendChild(newElem);
            XmlNode rootNode = doc.DocumentElement;

            foreach (LinkEntity item in data)
            {
                XmlElement newElement = doc.CreateElement("Item");
                newElement.SetAttribute("LEFT", item.Left.ToString());
                newElement.SetAttribute("TOP", item.Top.ToString());
                newElement.SetAttribute("PATH", item.Path);
                newElement.SetAttribute("CAPTION", item.Caption);
                newElement.SetAttribute("FILETYPE", item.Type);
                // A null colour is written as opaque white, so loading it yields the default white
                // look.
                newElement.SetAttribute("COLOR", item.Color != null ? item.Color.ToString() : "#FFFFFFFF");

                // The loader reads only the attributes; the inner text is not used.
                newElement.InnerText = "Content";

                rootNode.AppendChild(newElement);
            }


            String exeLocation = AppDomain.CurrentDomain.BaseDirectory;
            // An empty list still writes a Source root with no Items, and the next load then draws
            // nothing.
            doc.Save(exeLocation+"config.xml");
            
        }
        /// <summary>
        /// Returns false only when config.xml exists but cannot be parsed; the constructor uses
        /// this result to decide whether to try the backups. A missing file returns true without
        /// touching the canvas.
        /// </summary>
        public bool LinkDataLoading()
        {
            String exeLocation = AppDomain.CurrentDomain.BaseDirectory;
            
            if (!File.Exists(exeLocation + "config.xml")) return true;

            //XML 읽기
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;

            try
            {
                doc.Load(exeLocation + "config.xml");
            }catch(Exception e)
            {
                // On a parse failure the canvas is left unchanged.
                return false;
            }

            XmlNode parentNode = doc.DocumentElement;
            XmlNodeList nodeList = parentNode.ChildNodes;


            // Removing a child shifts the later ones down, so i is set to -1 and the loop's i++
            // restarts it at 0. With children [link, other, link], the first link is removed, the
            // scan restarts, the other child at 0 is kept, the link now at 1 is removed, and a
            // full pass then finds no Border.
            for (int i = 0; i < gridCanvas.Children.Count; i++)
            {

                var child = gridCanvas.Children[i];
                if (child is Border)
                {
                    gridCanvas.Children.RemoveAt(i);
                    i = -1;//Child List index Reordering
                }
            }

            EldaVel.DebugUtil.Log("Loading link count : " + nodeList.Count);
            EldaVel.DebugUtil.Log("link Draw Start");
            foreach (XmlNode node in nodeList)
            {
                // LEFT, TOP, CAPTION and PATH are read without checks; an Item missing one of them
                // throws out of this method, because only the Load call is guarded.
                double left = Convert.ToDouble(node.Attributes["LEFT"].Value);
                double top = Convert.ToDouble(node.Attributes["TOP"].Value);

                string content = node.Attributes["CAPTION"].Value;
                string path = node.Attributes["PATH"].Value;

                // White is kept when COLOR is missing or cannot be converted.
                Brush brushObj = Brushes.White;
                    
                if (node.Attributes["COLOR"] != null)
                {
                    try
                    {
                        brushObj = new System.Windows.Media.BrushConverter().ConvertFromString(node.Attributes["COLOR"].Value) as SolidColorBrush;    
                    }
                    catch (Exception ex)
                    {
                    }
                    
                }

                String type = null;

                // FILETYPE is optional; a null type draws the blank-file icon.
                if (node.Attributes["FILETYPE"] != null) type = node.Attributes["FILETYPE"].Value;

                // Loaded links are drawn 22 high, while dropped and URL links are drawn 20 high.
                DrawResult(left, top, 100, 22, content, path, type, brushObj);
            }
            EldaVel.DebugUtil.Log("link Draw Finish");

            return true;
        }
        private void BtnLoad_Click(object sender, RoutedEventArgs e)
        {
            // Replaces the links on the canvas with the saved ones, so unsaved moves and edits are
            // dropped.
            LinkDataLoading();
        }
        #region MOVE
        /// <summary>
        /// Window_Loaded
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            //마우스 드래그
            gridCanvas.PreviewMouseLeftButtonDown += new MouseButtonEventHandler(gridCanvas_PreviewMouseLeftButtonDown);
            // Attaches the canvas handlers for moving links. The tunnelling preview handlers run
            // before the window's bubbling MouseDown and MouseUp.
            gridCanvas.MouseLeftButtonDown += new MouseButtonEventHandler(gridCanvas_MouseLeftButtonDown);
            gridCanvas.PreviewMouseMove += new MouseEventHandler(gridCanvas_PreviewMouseMove);
            
            gridCanvas.PreviewMouseLeftButtonUp += new MouseButtonEventHandler(gridCanvas_PreviewMouseLeftButtonUp);
            // Escape is watched in the preview phase, so a focused child cannot consume it first.
            this.PreviewKeyDown += new KeyEventHandler(DragDropSample_PreviewKeyDown);


        }
        void DragDropSample_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Escape drops the adorner without moving anything, and puts back the other selected
            // links that DragMoved already shifted.
            if (e.Key == Key.Escape && _isDragging)
            {
                DragFinished(true);
            }
        }
        void gridCanvas_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // Only a press that started on an icon finishes here; other releases go on to
            // Window_MouseUp.
            if (_isDown)
            {
                DragFinished(false);
                e.Handled = true;
            }
        }

        void DragFinished(Boolean cancelled)
        {
            // Releases the capture taken in gridCanvas_PreviewMouseLeftButtonDown.
            Mouse.Capture(null);
            // A press that never passed the drag threshold only has its flags reset below.
            if (_isDragging)
            {
                AdornerLayer layer = AdornerLayer.GetAdornerLayer(_overlayElement.AdornedElement);
                layer.Remove(_overlayElement);
                if (!cancelled)
                {
                    // Moves the dragged link by the adorner's final offset; the other selected
                    // links were already moved by DragMoved. A link at (100, 50) dragged 30 right
                    // and 10 up ends at (130, 40).
                    Canvas.SetTop(_originalElement, _originalTop + _overlayElement.TopOffset);
                    Canvas.SetLeft(_originalElement, _originalLeft + _overlayElement.LeftOffset);
                    // OriXY is called on each selected link after its position changes, as
                    // SelectControl and ApplyDragSelectionRect do when a link is selected.
                    if(selectedLink.Count>0){
                        foreach (LinkControl node in selectedLink)
                        {
                            node.OriXY();
                        }
                    }
                }
                else
                {
                    // The dragged link itself never moved, so only the other selected links are
                    // set back to their stored positions.
                    foreach (LinkControl node in selectedLink)
                    {
                        Canvas.SetTop(node, node.OriTopOnCanvas);
                        Canvas.SetLeft(node, node.OriLeftOnCanvas);
                    }
                }
                _overlayElement = null;
            }
            _isDragging = false;
            _isDown = false;
        }

        void gridCanvas_PreviewMouseMove(object sender, MouseEventArgs e)
        {
            if (_isDown)
            {
                // Each axis is compared separately with the system minimum drag distance, and
                // passing either one starts the drag.
                if ((_isDragging == false) &&
                    ((Math.Abs(e.GetPosition(gridCanvas).X - _startPoint.X) > SystemParameters.MinimumHorizontalDragDistance) ||
                    (Math.Abs(e.GetPosition(gridCanvas).Y - _startPoint.Y) > SystemParameters.MinimumVerticalDragDistance)))
                {
                    this.Cursor = Cursors.SizeAll;
                    DragStarted();
                }
                if (_isDragging)
                {
                    DragMoved();
                }
            }
        }

        

        private void DragMoved()
        {
            Point curPos = Mouse.GetPosition(gridCanvas);
            // Offsets are measured from the press point, so returning the pointer to it gives zero
            // offsets.
            _overlayElement.LeftOffset = curPos.X - _startPoint.X;
            _overlayElement.TopOffset = curPos.Y - _startPoint.Y;

            // With one link selected only the adorner follows the pointer. With more, every other
            // selected link moves directly, each from its own stored position.
            if (selectedLink.Count > 1)
            {
                foreach (LinkControl node in selectedLink)
                {
                    if (_originalElement != node)
                    {
                        Canvas.SetTop(node, node.OriTopOnCanvas + _overlayElement.TopOffset);
                        Canvas.SetLeft(node, node.OriLeftOnCanvas + _overlayElement.LeftOffset);
                    }

                }
            }

        }

        private void DragStarted()
        {
            _isDragging = true;
            // The start position is kept so DragFinished can add the final offsets to it.
            _originalLeft = Canvas.GetLeft(_originalElement);
            _originalTop = Canvas.GetTop(_originalElement);
            // The adorner is drawn on the adorner layer above the dragged link.
            _overlayElement = new SimpleCircleAdorner(_originalElement);
            AdornerLayer layer = AdornerLayer.GetAdornerLayer(_originalElement);
            layer.Add(_overlayElement);
        }

        private void gridCanvas_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            Console.WriteLine(e.ButtonState);
        }

        private void gridCanvas_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // A press on the empty canvas is left alone, so it bubbles to Window_MouseDown and can
            // start a rubber band.
            if (e.Source == gridCanvas)
            {
            }
            else if (e.Source is Button)
            {
                // Buttons on the canvas keep their normal click.
                return;
            }
            else if (e.Source is Image)
            {
                _isDown = true;
                _startPoint = e.GetPosition(gridCanvas);
                _originalElement = e.Source as UIElement;
                Image imgElement = (_originalElement as Image);

                // Climbs from the icon to its LinkControl; an image outside a panel is dragged
                // itself.
                if(imgElement.Parent is StackPanel)
                    _originalElement =(Border)((imgElement.Parent as StackPanel).Parent);
                                    
                // Capturing keeps move and release events arriving while the pointer is outside
                // the canvas; DragFinished releases the capture.
                gridCanvas.CaptureMouse();
                
                // Marked handled so the window's bubbling MouseDown does not also start a rubber
                // band.
                e.Handled = true;
            }




        }
        #endregion
        /// <summary>
        /// Returns DIR when the path carries the directory attribute and FILE for anything else; it
        /// never returns URL.
        /// </summary>
        private FileType isFileOrDir(string path)
        {
            FileType fileType = FileType.FILE;

            FileAttributes attr = File.GetAttributes(path);
            if ((attr & FileAttributes.Directory) == FileAttributes.Directory)
            {
                fileType = FileType.DIR;
            }
            else
            {
                fileType = FileType.FILE;
            }
            return fileType;
        }

        /// <summary>
        /// 폰트 고려하지 않은 컨텐츠 만큼 컨트롤 길이 조절
        /// </summary>
        /// <param name="content"></param>
        /// <returns></returns>
        private double del_getContentSize(string content)
        {
            // Width from the Encoding.Default byte count alone, with no font table: a caption of
            // 10 bytes gives 30 + 10 × 6.6 = 96.
            return 30+(System.Text.Encoding.Default.GetByteCount(content) * 6.6);    
        }

        /// <summary>
        /// Returns 0 when any byte of the ASCII-encoded string is greater than 97 and less than
        /// 123, and 1 otherwise; an empty string gives 1.
        /// </summary>
        private int getEnglishCharType(string str)
        {
            int ef_width = 1;
            System.Text.ASCIIEncoding ascii = new System.Text.ASCIIEncoding();
            byte[] asBytes = ascii.GetBytes(str);
            foreach (byte c in asBytes)
            {
                if (c > 97 && c < 123)
                    ef_width = 0;

                // Each byte is written to the console as the string is scanned.
                Console.WriteLine("{0} => {1}", str, c);
            }
            return ef_width;
        }

        /// <summary>
        /// Returns a fixed width for one character. Only the last byte of the ASCII-encoded string
        /// is looked up, so getContentWidth passes one character at a time. For example, code 49
        /// gives 6.8.
        /// </summary>
        private double getWidthStr(string str)
        {
            double width = 1;
            int code = 0;
            System.Text.ASCIIEncoding ascii = new System.Text.ASCIIEncoding();
            byte[] asBytes = ascii.GetBytes(str);
            foreach (byte charEach in asBytes)
            {
                // Each pass overwrites the code, leaving the final byte. An empty string leaves 0,
                // which falls to the default width.
                code = charEach;
            }

            if (code == 49){
                width = 6.8;
            }else if (code == 32)
            {
                width = 5.2;
           }else if (code == 33)
            {
                width = 4;
            }else if (code == 35)
            {
                width = 7.4;
            }else if (code == 36)
            {
                width = 6.7;
            }else if (code == 37)
            {
                width = 10.3;
            }else if (code == 38)
            {
                width = 10.4;
            }else if (code == 45)
            {
                width = 5;
            }else if (code == 64)
            {
                width = 12;
            }else if (code == 61)
            {
                width = 8.6;
            }else if (code == 94)
            {
                width = 8.6;
            }else if (code == 95)
            {
                width = 5.5;
            }else if (code == 97)
            {
                width = 6.4;    
            }else if (code == 98)
            {
                width = 6.5;  
            }else if (code == 99)
            {
                width = 5.8;    
            }else if (code == 105)
            {
                width = 3;  
            }else if (code == 106)
            {
                width = 3;  
            }else if (code == 114)
            {
                width = 5.4;  
            }else if (code == 115)
            {
                width = 5.4;  
            }else if (code == 109)
            {
                width = 10.8;  
            }else if (code == 116)
            {
                width = 7.8;  
            }else if (code == 117)
            {
                width = 7.8;  
            }else if (code == 118)
            {
                width = 7.8;  
            }else if (code == 119)
            {
                width = 9.4;  
            }else if (code == 46)
            {
                width = 2.9;  
            }else if (code == 40)
            {
                width = 3.8;  
            }else if (code == 41)
            {
                width = 3.8;  
            }else if (code >= 65 && code < 91)
            {
                // Codes 65 through 90 all share a single width.
                width = 8.4;  
            }else if (code == 91)
            {
                width = 3.7;  
            }else if (code == 93)
            {
                width = 3.7;  
            }else if (code == 92)
            {
                width = 9.3;  
            }else if (code == 101)
            {
                width = 6.7;  
            }else if (code == 111)
            {
                width = 7.3;  
            }else
            {
                // Any code not listed above gets 6.4.
                width = 6.4;    
            }
            return width;
        }

        /// <summary>
        ///  폰트 고려한 컨텐츠 만큼 컨트롤 길이 조절
        /// </summary>
        /// <param name="content"></param>
        /// <returns></returns>
        private double getContentWidth(string content)
        {
            // Sums a width for each character and adds 27. An empty caption gives 27, and three
            // multi-byte characters give 27 + 3 × 12.5 = 64.5.
            int strLen = content.Length;

            double rs = 0;
            for (int i = 0; i < strLen; i++ )
            {
                string chr = content.Substring(i, 1);
                // The character's byte count under Encoding.Default picks the rule: one byte uses
                // the getWidthStr table, and more than one byte adds a flat 12.5.
                int byteCount = Encoding.Default.GetBytes(chr).Length;
                if (byteCount == 1)
                {
                    rs += getWidthStr(chr);
                }
                else
                {
                    rs += 12.5;
                }
            }
            
            return 27+rs;
        }

        private void UnSelectControl()
        {
            // Empties the selection and resets the border of every link on the canvas.
            selectedLink.Clear();
            foreach (var child in gridCanvas.Children)
            {
                if (child is LinkControl)
                {
                    Border border = (child as Border);
                    border.BorderThickness = new Thickness(1);
                    // The border takes the panel background, which is null for links drawn white,
                    // so those lose their visible border.
                    border.BorderBrush = ((border.Child as StackPanel).Background);
                }
            }
        }
        private void SelectControl(LinkControl node)
        {
            // Replaces the whole selection with this one link.
            selectedLink.Clear();
            selectedLink.Add(node);
            // Called before any move, as DragFinished and the alignment buttons also do.
            node.OriXY();
            foreach (var child in gridCanvas.Children)
            {
                // The orange highlight is applied only when the link is actually a child of the
                // canvas.
                if (child == node)
                {
                    node.BorderThickness = new Thickness(2);
                    node.BorderBrush = Brushes.Orange;
                }
            }
        }
        private void Window_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if (e.ChangedButton == MouseButton.Left)
            {
                // Starts a possible rubber-band selection from a press on the window or the empty
                // canvas.
                isLeftMouseButtonDownOnWindow = true;
                origMouseDownPoint = e.GetPosition(this);
                // Capture keeps delivering moves and the release to the window while the button is
                // held.
                this.CaptureMouse();
                e.Handled = true;
            }
            
        }
        private void Window_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (e.ChangedButton == MouseButton.Left)
            {
                bool shouldUnSelect = false;
                if (isDraggingSelectionRect)
                {
                    isDraggingSelectionRect = false;
                    // A finished rectangle replaces the selection, and the flag below stops the
                    // clearing step.
                    ApplyDragSelectionRect();

                    e.Handled = true;
                    shouldUnSelect = true;
                }

                if (isLeftMouseButtonDownOnWindow)
                {
                    isLeftMouseButtonDownOnWindow = false;
                    this.ReleaseMouseCapture();
                    e.Handled = true;
                }

                // A plain click with no rectangle clears the selection.
                if (!shouldUnSelect)
                {
                    UnSelectControl();

                }
            }
        }

        private void Window_MouseMove(object sender, MouseEventArgs e)
        {

            

            // While the rectangle is active, every move redraws it from the fixed press point.
            if (isDraggingSelectionRect)
            {
                Point curMouseDownPoint = e.GetPosition(this);
                UpdateDragSelectionRect(origMouseDownPoint, curMouseDownPoint);
                e.Handled = true;
            }
            else if (isLeftMouseButtonDownOnWindow)
            {
                Point curMouseDownPoint = e.GetPosition(this);

                Vector dragVector = curMouseDownPoint - origMouseDownPoint;
                double dragDist = Math.Abs(dragVector.Length);
                // A press at (10, 10) moved to (13, 14) has length 5 and does not start the
                // rectangle; moved to (14, 14), about 5.66, it does.
                if (dragDist > DragThreshold)
                {
                    isDraggingSelectionRect = true;
                    
                    InitDragSelectionRect(origMouseDownPoint, curMouseDownPoint);
                }
                e.Handled = true;
            }

        }
        #region Multi Select Area
        /// <summary>
        /// Orders the two corners so width and height are never negative, whichever way the pointer
        /// moved. For pt1 (100, 80) and pt2 (40, 120), x = 40 with width 60 and y = 80 with height
        /// 40.
        /// </summary>
        private void UpdateDragSelectionRect(Point pt1, Point pt2)
        {
            double x, y, width, height;

            if (pt2.X < pt1.X)
            {
                x = pt2.X;
                width = pt1.X - pt2.X;
            }
            else
            {
                x = pt1.X;
                width = pt2.X - pt1.X;
            }

            if (pt2.Y < pt1.Y)
            {
                y = pt2.Y;
                height = pt1.Y - pt2.Y;
            }
            else
            {
                y = pt1.Y;
                height = pt2.Y - pt1.Y;
            }

            Canvas.SetLeft(this.dragSelectionBorder, x);
            Canvas.SetTop(this.dragSelectionBorder, y);
            this.dragSelectionBorder.Width = width;
            this.dragSelectionBorder.Height = height;
        }
        private void ApplyDragSelectionRect()
        {
            // Hides the rectangle, then selects by the size it had when the button was released.
            this.dragSelectionCanvas.Visibility = Visibility.Collapsed;


            double x = Canvas.GetLeft(this.dragSelectionBorder);
            double y = Canvas.GetTop(this.dragSelectionBorder);
            double width = this.dragSelectionBorder.Width;
            double height = this.dragSelectionBorder.Height;
            Rect dragRect = new Rect(x, y, width, height);
            // The rectangle grows by a tenth of its size on each side, so 60 × 40 at (40, 80)
            // becomes 72 × 48 at (34, 76).
            dragRect.Inflate(width / 10, height / 10);

            // The selection is replaced, not extended.
            selectedLink.Clear();
            foreach (var child in gridCanvas.Children)
            {
                if (child is LinkControl)
                {
                    LinkControl border = (child as LinkControl);
                    
                    Rect ctrRect = new Rect(Canvas.GetLeft(border),
                                            Canvas.GetTop(border),
                                            border.Width,
                                            border.Height
                                            );

                    // Only a link that lies wholly inside the enlarged rectangle is selected.
                    if (dragRect.Contains(ctrRect))
                    {
                        selectedLink.Add(border);
                        border.OriXY();
                        border.BorderThickness = new Thickness(2);
                        border.BorderBrush = Brushes.Orange;
                    }
                }
            }
        }
        private void InitDragSelectionRect(Point pt1, Point pt2)
        {
            // The position and size are set before the selection canvas is shown.
            UpdateDragSelectionRect(pt1, pt2);
            //NOTE: This enables the selection box to show.
            this.dragSelectionCanvas.Visibility = Visibility.Visible;
        }
        #endregion Multi Select Area
        private void URL_Click(object sender, RoutedEventArgs e)
        {
            UrlSubmit win = new UrlSubmit();

            // A cancelled or closed dialog adds nothing.
            if (!(bool)win.ShowDialog()) return;

            string content = win.UrlTitle;
            string path = win.UrlPath;

            Point coord = new Point(200, 200);

            // Every new address lands at (200, 230), and it is saved only at the next save.
            DrawResult(coord.X, coord.Y + 30, 100, 20, content, path, FileType.URL.ToString());

           
        }

        private void BtnSortLeft_Click(object sender, RoutedEventArgs e)
        {
            // With nothing selected the button does nothing.
            if (selectedLink.Count < 1) return;
            // Starts from the largest double, so the links line up at the smallest left.
            double xval = double.MaxValue;
            foreach(LinkControl node in selectedLink)
            {
                double curXval = Canvas.GetLeft(node);
                // The running minimum finds the leftmost link.
                if (curXval < xval) xval = curXval;
            }

            foreach (LinkControl node in selectedLink)
            {
                Canvas.SetLeft(node, xval);
                // Stored positions are refreshed so a later drag or Escape starts from the aligned
                // spot.
                node.OriXY();
            }
        }

        

        private void BtnSortTop1_Click(object sender, RoutedEventArgs e)
        {
            if (selectedLink.Count < 1) return;
            // The same start finds the smallest top.
            double yval = double.MaxValue;
            foreach (LinkControl node in selectedLink)
            {
                double curYval = Canvas.GetTop(node);
                // The running minimum finds the highest link.
                if (curYval < yval) yval = curYval;
            }

            foreach (LinkControl node in selectedLink)
            {
                Canvas.SetTop(node, yval);
                // Every selected link ends on that top, and OriXY runs on each one after it moves.
                node.OriXY();
            }
        }

        private void BtnSortTop2_Click(object sender, RoutedEventArgs e)
        {
            if (selectedLink.Count < 1) return;
            double yval = double.MaxValue;
            foreach (LinkControl node in selectedLink)
            {
                double curYval = Canvas.GetTop(node);
                if (curYval < yval) yval = curYval;
            }
            int index = 0;
            foreach (LinkControl node in selectedLink)
            {
                // Stacks links 40 apart from the highest top, in selection order. Three links with
                // a smallest top of 50 go to 50, 90 and 130.
                Canvas.SetTop(node, yval+(index*40));
                index++;
                node.OriXY();
            }
        }

        private void BtnSortLeftDivid_Click(object sender, RoutedEventArgs e)
        {
            if (selectedLink.Count < 1) return;
            double xval = double.MaxValue;
            foreach (LinkControl node in selectedLink)
            {
                double curXval = Canvas.GetLeft(node);
                if (curXval < xval) xval = curXval;
            }

            double tempXval = xval;
            foreach (LinkControl node in selectedLink)
            {
                Canvas.SetLeft(node, tempXval);
                // Each next link starts 20 past the right edge of the one before. From a leftmost
                // 10, with widths 60 and 80, lefts become 10, 90 and 190.
                tempXval = tempXval + node.Width + 20;
                node.OriXY();
            }
        }

        private void BtnEditMode_Click(object sender, RoutedEventArgs e)
        {
            // Every link on the canvas changes mode, not only the selected ones.
            foreach (var child in gridCanvas.Children)
            {
                if (child is LinkControl)
                {
                    LinkControl border = (child as LinkControl);
                    StackPanel panel = (border.Child as StackPanel);
                    TextBlock tb = (panel.Children[1] as TextBlock);
                    TextBox tbe = (panel.Children[2] as TextBox);
                    LinkEntity linkData = tb.Tag as LinkEntity;

                    // Entering edit mode adds 15 to the width and 5 to the height, and leaving it
                    // subtracts the same. A 64.5 × 20 link becomes 79.5 × 25 and then returns.
                    int editSizeStep = 15;
                    if (this._editMode == false)
                    {
                        tb.Visibility = Visibility.Collapsed;
                        tbe.Visibility = Visibility.Visible;
                        border.Height = border.Height + editSizeStep -10;
                        border.Width = border.Width + editSizeStep;
                    }
                    else
                    {
                        tb.Visibility = Visibility.Visible;
                        tbe.Visibility = Visibility.Collapsed;
                        border.Height = border.Height - editSizeStep +10;
                        border.Width = border.Width - editSizeStep;
                    }
                    
                }
            }
            // The flag flips only after every link has been resized, and the button caption names
            // the next action.
            if (this._editMode == false)
            {
                this._editMode = true;
                (sender as Button).Content = "Edit off";
            }
            else
            {
                this._editMode = false;
                (sender as Button).Content = "Edit on";
            }
        }

        private void Help_Click(object sender, RoutedEventArgs e)
        {
            
            HelpWindow win = new HelpWindow();

            // The help window is modal, so this window waits until it closes.
            win.ShowDialog();

        }

        private void Window_Deactivated(object sender, EventArgs e)
        {
            _isDeactivated = true;
            // Losing focus also drops Topmost.
            this.Topmost = false;
        }

        private void Window_Activated(object sender, EventArgs e)
        {
            // Clears the flag set on deactivation.
            _isDeactivated = false;
        }
        public void SetEvent()
        {
            this.DragEnter += new DragEventHandler(Window_DragEnter);
            this.DragOver += new DragEventHandler(Window_DragOver);
            this.Drop += new DragEventHandler(Window_Drop);
            // Window_Loaded attaches the canvas move handlers, so this subscription matters only
            // if it is made before the window loads.
            this.Loaded += new RoutedEventHandler(Window_Loaded);
            this.Closed += new EventHandler(Window_Closed);
            this.MouseDown += new MouseButtonEventHandler(Window_MouseDown);
            this.MouseUp += new MouseButtonEventHandler(Window_MouseUp);
            this.MouseMove += new MouseEventHandler(Window_MouseMove);
            this.Deactivated += new EventHandler(Window_Deactivated);
            this.Activated += new EventHandler(Window_Activated);

            // Records that the handlers below are attached; Dispose clears it.
            existEvent = true;
        }

        public void Dispose()
        {
            // Detaches the same handlers that SetEvent attached.
            this.DragEnter -= new DragEventHandler(Window_DragEnter);
            this.DragOver -= new DragEventHandler(Window_DragOver);
            this.Drop -= new DragEventHandler(Window_Drop);
            this.Loaded -= new RoutedEventHandler(Window_Loaded);
            this.Closed -= new EventHandler(Window_Closed);
            this.MouseDown -= new MouseButtonEventHandler(Window_MouseDown);
            this.MouseUp -= new MouseButtonEventHandler(Window_MouseUp);
            this.MouseMove -= new MouseEventHandler(Window_MouseMove);
            this.Deactivated -= new EventHandler(Window_Deactivated);
            this.Activated -= new EventHandler(Window_Activated);

            existEvent = false;
            // Close goes through OnClosing, which cancels it, hides the window and saves the
            // links.
            this.Close();
            // Marks the window disposed, and the next line removes the finalizer call.
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {

            // The flag makes repeated calls no-ops.
            if (!this.disposed)
            {

                if (disposing)
                {
                    // Free other state (managed objects).
                }
                
                this.disposed = true;
            }
        }
        ~DragDropSample()
        {
            // Runs with disposing false, so only the disposed flag is set.
            Dispose(false);
        }

        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);

        }

        protected override void OnClosing(CancelEventArgs e)
        {
            base.OnClosing(e);
            // Every close request is cancelled and the window only hides, so the same instance can
            // be shown again; the links are saved each time.
            e.Cancel = true;
            this.Hide();

            saveLinkData();
        }

        private void btnMemo1_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                String exeLocation = AppDomain.CurrentDomain.BaseDirectory;

                // Creates the memo folder before the file path is built inside it.
                FileUtil.CreateDir(exeLocation + "memo");

                Button button = sender as Button;
                // The button's Tag picks the file: a Tag of 3 opens memo/memo3.txt under the
                // executable folder. A missing Tag throws, and the error is shown in a message
                // box.
                String num = button.Tag.ToString();
                string path = exeLocation + "memo/memo"+num+".txt";
                openMemo(path);

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        private static void openMemo(string filePath)
        {
            //===================만약 해당문서가 존재하지 않으면 생성합니다.========================     
            if (!File.Exists(filePath))
            {
                // The empty file is closed right away, before it is handed to the program that
                // opens it.
                FileStream fs = new FileStream(filePath, FileMode.Create, FileAccess.Write);
                fs.Close();
            }


           
            FileInfo file = new FileInfo(filePath);
            // The full path is passed to Process.Start, which opens the file with the program the
            // system assigns to it.
            System.Diagnostics.Process.Start(file.FullName);


        }
        
    }
}
