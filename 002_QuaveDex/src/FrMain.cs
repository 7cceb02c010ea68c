/*
 * Drives the upload window's interactive side: it switches between the public, private and partner
 * upload tabs, fills the exam, subject and paper-type lists, builds the merge tree, draws its own
 * title bar and borders, and shows progress and log text. Startup events fill the cached exam
 * data. Each tab click sets _uploadType and rebinds through BindListBox, BindExam,
 * BindSubjectByValue, GetSubjectItemsNew, BindSubjectItem and then DefaultPaperType. A change of
 * paper type asks the server for the merge tree, which the upload validation later reads. Parse
 * and upload worker threads report back only through BeginUpdateProcess and BeginOutPutInfo, which
 * marshal the update onto the UI thread with BeginInvoke.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using QuaveDex;
using QuaveDex.Business;
using QuaveDex.Core;
using QuaveDex.Entity;
using QuaveDex.Entity.Enum;
using QuaveDex.Entity.ThreadEventArgs;
using QuaveDex.Services;
using QuaveDex.Utilities;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Runtime.InteropServices;
using System.Linq;

namespace QuaveDex
{
    public partial class FrMain : Form
    {

        #region 成员变量和类的初始化

        private const string _pbStep2Info = "正在上传。";
        /// <summary>
        /// Guards the message prefixing in BeginUpdateProcess, because callbacks from several
        /// worker threads can enter it at the same time.
        /// </summary>
        private object _lockObject = new object();
        /// <summary>
        /// Holds the last exam and subject picked in two separate slots: one for the normal lists,
        /// which the private tab also uses, and one for the partner lists. Switching tabs restores
        /// the slot for that mode. SaveUserSeletedItems writes both slots to disk on exit, and
        /// RestoreUserSelected reads them back.
        /// </summary>
        private ListBoxHistory _listBoxHistory = new ListBoxHistory();
        /// <summary>
        /// Decides which cached exam data the lists read and which history slot a selection goes
        /// to. It starts as Normal, so the first call to lblTabPrivte_Click from InitTopTab sees a
        /// change of mode and binds the lists.
        /// </summary>
        private UploadType _uploadType = UploadType.Normal;
        /// <summary>
        /// InitTopTab fills this list, and lblTab_Click walks it to restyle every tab.
        /// </summary>
        private IList<Label> _labelTabs = new List<Label>();
        /// <summary>
        /// InitPublicExam replaces this with the loaded public exams and subjects, and
        /// InitPublicItems adds the item types. Until then, lists in the public and private modes
        /// read this empty instance.
        /// </summary>
        private ExamInfomation _publicExamInfo = new ExamInfomation();
        /// <summary>
        /// Replaced only when InitCPExam receives non-null partner data.
        /// </summary>
        private ExamInfomation _cpExamInfo = new ExamInfomation();
        /// <summary>
        /// Private exam names and their subjects. InitPrivateExam loads them, and SavePrivateExam
        /// adds a name after a successful private upload and writes the whole set back to disk as
        /// JSON.
        /// </summary>
        private IList<string> _privateExamList = new List<string>();
        private IList<PrivateSubject> _privateSubjectList = new List<PrivateSubject>();
        /// <summary>
        /// BeginUpdateProcess uses this text when a worker reports progress with an empty message.
        /// </summary>
        private readonly string _pbStep1Info = "正在检测word文档是否符合要求。";

        /// <summary>
        /// Pipe-separated word list fetched when a file is chosen. StartPaperParseThread splits it
        /// and loads each non-empty word into GlobalData before the parse thread starts.
        /// </summary>
        private string _sensitiveWord = string.Empty;

        public FrMain()
        {
            InitializeComponent();

            // Gives the paper-type box its default items before any subject is chosen.
            // BindSubjectItem and chkPrivate_Click replace this source later.
            this.cmbPaperType.DataSource = SubjectItem.GetDefaultItem();
        }

        #endregion

        #region 事件和方法实现
        //最大化最小化相关
        public const int WM_SYSCOMMAND = 0x112;/////移动窗口相关常量值
        /// <summary>
        /// pnTitle_MouseDown sends WM_SYSCOMMAND with SC_MOVE plus HTCAPTION. The borderless window
        /// then follows the mouse as if its caption were being dragged.
        /// </summary>
        public const int SC_MOVE = 0xF010;////移动窗口相关常量值
        public const int HTCAPTION = 0x0002; /////移动窗口相关常量值
        public const int WM_SETREDRAW = 0x000B;/////用于解决闪烁的常量值 WM_SETREDRAW分副组件样式流畅运行

        //定义鼠标在窗口边界上的不同位置标识，以便拖拽不同的边框时窗口做相应的缩放，已达到改变窗口大小的效果
        private const int HT_ERROR = (-2);
        /// <summary>
        /// Hit-test result codes. WndProc returns the literal values of HT_BOTTOMRIGHT (17),
        /// HT_RIGHT (11), HT_BOTTOM (15), HT_LEFT (10) and HT_TOP (12), which makes the edges of
        /// the borderless form act as resize handles.
        /// </summary>
        private const int HT_TRANSPARENT = (-1);
        private const int HT_NOWHERE = 0;
        private const int HT_CLIENT = 1;
        private const int HT_CAPTION = 2;
        private const int HT_SYSMENU = 3;
        private const int HT_GROWBOX = 4;
        private const int HT_SIZE = 4;
        private const int HT_MENU = 5;
        private const int HT_HSCROLL = 6;
        private const int HT_VSCROLL = 7;
        private const int HT_MINBUTTON = 8;
        private const int HT_MAXBUTTON = 9;
        private const int HT_LEFT = 10;
        private const int HT_RIGHT = 11;
        private const int HT_TOP = 12;
        private const int HT_TOPLEFT = 13;
        private const int HT_TOPRIGHT = 14;
        private const int HT_BOTTOM = 15;
        private const int HT_BOTTOMLEFT = 16;
        private const int HT_BOTTOMRIGHT = 17;
        private const int HT_BORDER = 18;
        private const int HT_REDUCE = HT_MINBUTTON;
        private const int HT_ZOOM = HT_MAXBUTTON;
        private const int HT_SIZEFIRST = HT_LEFT;
        private const int HT_SIZELAST = HT_BOTTOMRIGHT;

        //调用Windows API
        [DllImport("user32.dll")]
        public static extern bool ReleaseCapture();////移动窗口相关 API
        /// <summary>
        /// ReleaseCapture frees the mouse from the title panel first, so the move loop that this
        /// SendMessage starts can take the mouse over.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern bool SendMessage(IntPtr hwnd, int wMsg, int wParam, int lParam);////移动窗口相关 API
        /// <summary>
        /// The form has no system caption buttons, so lblMinForm_Click minimizes through this call.
        /// </summary>
        [DllImport("user32.dll")]
        private static extern bool ShowWindowAsync(IntPtr hWnd, int nCmdShow);

        //ShowWindowAsync()参数
        private const int SW_HIDE = 0;
        /// <summary>
        /// Values for ShowWindowAsync. Only SW_SHOWMINIMIZED is passed in this file.
        /// </summary>
        private const int SW_SHOWNORMAL = 1;
        private const int SW_SHOWMINIMIZED = 2;
        private const int SW_SHOWMAXIMIZED = 3;
        private const int SW_SHOWNOACTIVATE = 4;
        private const int SW_RESTORE = 9;
        private const int SW_SHOWDEFAULT = 10;

        /// <summary>
        /// paperAnalysisError sets this from the parse thread, and CheckPaperHasError reads it when
        /// parsing ends. UploadPaper resets it before each new parse.
        /// </summary>
        private bool _paperHasError = false; ///试卷是否出现错误

        /// <summary>
        /// Public on the public and partner tabs, Private on the private tab. It is passed to the
        /// parse thread. After a successful upload it decides whether the public list selection or
        /// the private exam names are saved.
        /// </summary>
        private PaperType _currentPaperType; ///当前的上传操作类型

        /// <summary>
        /// CreateOnePaper builds this, and ValidateAndGetPaperInfo fills it before the parse thread
        /// receives it.
        /// </summary>
        private Paper _currentPaperInfo; ///试卷实体类的属性
        private PaperCategory _paperCategory; ///试卷的类别
        private UploadPaperType _uploadPaperType;///文件类型（excel、word）
        /// <summary>
        /// UploadPaper sets Step1 and PaperParseFinshed sets Step2. InitProgress and
        /// BeginUpdateProcess use it to prefix progress text with "1/2" or "2/2".
        /// </summary>
        private HandStep _handStep;///手动操作类型（第一步：获取、检测文档，第二步：上传）

        //窗口最大化还原相关变量
        private bool maxStatus = false;
        /// <summary>
        /// SetMax saves these bounds when it maximizes and restores them on the next toggle. While
        /// maxStatus is true, title dragging is off and WndProc keeps the form fitted to the
        /// working area.
        /// </summary>
        private Point originalPoint;
        private Size originalSize;

        #region 页面布局

        /// <summary>
        /// 绑定考试科目列表及类别
        /// </summary>
        /// <param name="selectExamID"></param>
        /// <param name="selectSubjectID"></param>
        private void BindListBox(string selectExamID, string selectSubjectID)
        {
            // Binds the exams for the current mode, then selects the given exam ID, or clears the
            // selection when the ID is empty. With no exam, the subject list is emptied and the
            // paper-type box is locked. Otherwise the subjects of that exam are bound and the
            // remembered subject is selected again.
            IEnumerable<Exam> examInfo = GetAllExamsByUploadType();
            //绑定左侧绿色考试列表
			BindExam(examInfo);

            if (string.IsNullOrEmpty(selectExamID))
            {
				this.listBoxExam.ClearSelected();
            }
            else
            {
                listBoxExam.SelectedValue = selectExamID;
            }

            // An empty exam ID is tested again here so the method can return before any subject or
            // paper-type lookup.
            if (string.IsNullOrEmpty(selectExamID))
            {
                BindSubject(new List<Subject>());
                cmbPaperType.Enabled = false;
                return;
            }
            else
            {
                // Subjects are rebound before selectedSubjectID is assigned, so the remembered ID
                // is matched against the list for this exam.
                BindSubjectByValue(selectExamID);
                listBoxSubject.SelectedValue = selectSubjectID;
                cmbPaperType.Enabled = true;
            }
        }

        /// <summary>
        /// 根据上传状态获取当前的考试列表数据
        /// </summary>
        /// <returns></returns>
        private IEnumerable<Exam> GetAllExamsByUploadType()
        {
            // Only the partner tab reads the partner cache. The public and private tabs both read
            // the public cache, so private uploads pick from the same exam list as public ones.
            IEnumerable<Exam> examInfo = null;
            if (_uploadType == UploadType.Partner)
            {
                examInfo = _cpExamInfo.Exams;
            }
            else
            {
                examInfo = _publicExamInfo.Exams;
            }
            return examInfo;
        }

		/// <summary>
		/// 绑定考试数据
		/// </summary>
		/// <param name="list"></param>
		private void BindExam(IEnumerable<Exam> list)
		{
			// ExamName is shown in the list. ExamID becomes SelectedValue, which
			// SaveSelectedExamID, the merge lookup and the paper validation all read.
			listBoxExam.DataSource = list;
			listBoxExam.DisplayMember = "ExamName";
			listBoxExam.ValueMember = "ExamID";
		}

		/// <summary>
		/// 绑定试卷类别数据
		/// </summary>
		/// <param name="items"></param>
		private void BindSubjectItem(IEnumerable<SubjectItem> items)
		{
			// The private tab offers only 历年真题, 模拟试题 and 章节练习, so the "--请选择--" placeholder is
			// dropped as well. For example, [--请选择--, 历年真题, 模拟试题, 考前练习] becomes [历年真题, 模拟试题]. The
			// other tabs show every item passed in.
			List<SubjectItem> newItems = new List<SubjectItem>();
			if (_uploadType == UploadType.Private)
			{
				foreach (var item in items)
				{
					if (item.ItemName == "历年真题" || item.ItemName == "模拟试题" || item.ItemName == "章节练习")
					{
						newItems.Add(item);
					}
				}
				cmbPaperType.DataSource = newItems;
			}
			else
			{
				cmbPaperType.DataSource = items;
			}

			cmbPaperType.DisplayMember = "ItemName";
			// ItemID is the value ValidateAndGetPaperInfo stores as Paper.ItemID, and it rejects
			// an empty value or "0". This replaces the ItemType value member set in the designer.
			cmbPaperType.ValueMember = "ItemID";

            // Runs after the binding so the private tab lands on a usable default type.
            DefaultPaperType();
        }

		#endregion

		#region 考试事件

		/// <summary>
		/// 考试选择change
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void listBoxExam_Click(object sender, EventArgs e)
        {
            // A null SelectedValue, such as a click on an empty list, clears the selection and
            // records an empty exam ID for the current mode.
            ListBox lb = (ListBox)sender;
            if (lb.SelectedValue == null)
            {
                lb.ClearSelected();
                SaveSelectedExamID("");
                return;
            }
            // The choice is recorded for the current mode before subjects and paper types are
            // rebound for this exam.
            string examId = lb.SelectedValue.ToString();
            SaveSelectedExamID(examId);
            BindSubjectByValue(examId);
        }

		/// <summary>
		/// 保存当前操作状态下选择的考试
		/// </summary>
		/// <param name="examID"></param>
		private void SaveSelectedExamID(string examID)
        {
            // The partner tab writes the CP slot. Normal and private share the normal slot.
            if (_uploadType == UploadType.Partner)
            {
                _listBoxHistory.CPSelectExamID = examID;
            }
            else
            {
                _listBoxHistory.NormalSelectExamID = examID;
            }
        }

        #endregion

        #region 科目/试卷类型 事件

        private void BindSubjectByValue(string examId)
        {
            // Keeps only the subjects whose ExamID equals examId. If the cache has no subject
            // list, the method returns and the current bindings stay.
            IEnumerable<Subject> subjects = GetAllSubjectsByUploadType();
            string subjectId = string.Empty;
            if (subjects == null)
            {
                return;
            }
            IList<Subject> findSubjects = new List<Subject>();
            foreach (Subject item in subjects)
            {
                if (item.ExamID == examId)
                {
                    subjectId = item.SubjectID;
                    findSubjects.Add(item);
                }
            }

            //绑定试卷类型

            BindSubject(findSubjects);

            // The first matching subject's ID goes only into the placeholder item.
            // GetSubjectItemsNew fetches by whatever subject listBoxSubject currently has
            // selected. If the exam has no subjects, "" is passed, and with no selection the
            // result is just the placeholder.
            IEnumerable<SubjectItem> items = GetSubjectItemsNew(findSubjects.Count > 0 ? findSubjects[0].SubjectID : "");

            BindSubjectItem(items);
        }

		/// <summary>
		/// 根据选择的科目获取试卷类型
		/// </summary>
		/// <param name="subjectID"></param>
		/// <returns></returns>
		private IEnumerable<SubjectItem> GetSubjectItems(string subjectID)
		{
			// Builds paper types from the cached item lists, filtering by subject ID. An empty
			// subject ID returns an empty list.
			IEnumerable<SubjectItem> items = null;
            IList<SubjectItem> items1 = new List<SubjectItem>();

			if (string.IsNullOrEmpty(subjectID))
			{
				return items1;
			}

            if (_uploadType == UploadType.Partner)
            {
                foreach (SubjectItem item in _cpExamInfo.Items)
                {
                    if (item.SubjectID == subjectID)
                    {
                        items1.Add(item);
                    }
                }
                // With zero or several partner items, a placeholder with ItemType "0" goes first.
                // A single item is left alone so it is already the chosen entry.
                if (items1.Count != 1)
                {
                    items1.Insert(0, new SubjectItem { ItemType = "0", ItemName = "--请选择--" });
                }
                items = items1;
            }
            else
			{
				// Creates an empty item list when InitPublicItems has not run yet, so the loop
				// below has something to walk.
				if (_publicExamInfo.Items == null)
				{
					_publicExamInfo.Items = new List<SubjectItem>();
				}
				foreach (SubjectItem item in _publicExamInfo.Items)
				{
					if (item.SubjectID == subjectID)
					{
						items1.Add(item);
					}
				}
				items = items1;
			}

			return items;
		}

		/// <summary>
		/// 根据科目获取试卷类型（新）
		/// </summary>
		/// <param name="subjectID"></param>
		/// <returns></returns>
		private IEnumerable<SubjectItem> GetSubjectItemsNew(string subjectID)
		{
            // The placeholder comes first and has an empty ItemID, so ValidateAndGetPaperInfo
            // rejects an upload where no type was chosen.
            IList<SubjectItem> items1 = new List<SubjectItem>();
            SubjectItem defaultsubjectItem = new SubjectItem();
            defaultsubjectItem.ItemID = "";
            defaultsubjectItem.ItemType = "";
            defaultsubjectItem.ItemName = "--请选择--";
            defaultsubjectItem.SubjectID = subjectID;

            items1.Add(defaultsubjectItem);
           
            string url = string.Empty;
			// The request is keyed by the subject selected in listBoxSubject. With no selection,
			// nothing is fetched and only the placeholder is returned.
			if (listBoxSubject.SelectedValue != null)
			{
                url = PaperUploadService.GetSubjectItems(listBoxSubject.SelectedValue.ToString());
			    string result = HttpUtils.GetHttpResponse(url,"");
			    var resp = JsonConvert.DeserializeObject<ServiceResult>(result);
			    // Any status other than 200 also leaves only the placeholder.
			    if (resp.StatusCode == 200)
			    {
			        // Each element of Data carries short keys: m goes to ItemID, t to ItemType, n
			        // to ItemName and p to SubjectID.
			        foreach (var item in resp.Data.Children())
			        {
			            SubjectItem subjectItem = new SubjectItem();
			            subjectItem.ItemID = item["m"].ToString();
			            subjectItem.ItemType = item["t"].ToString();
			            subjectItem.ItemName = item["n"].ToString();
			            subjectItem.SubjectID = item["p"].ToString();
			            items1.Add(subjectItem);
			        }
			    }
			}
            return items1;
		}

		 /// <summary>
        /// 根据当前上传的类型返回对应科目列表
        /// </summary>
        /// <returns></returns>
        private IEnumerable<Subject> GetAllSubjectsByUploadType()
        {
            // Uses the same mode split as GetAllExamsByUploadType. The result can be null, and
            // BindSubjectByValue checks for that.
            IList<Subject> subjects = null;
            if (_uploadType == UploadType.Partner)
            {
                subjects = _cpExamInfo.Subjects;
            }
            else
            {
                subjects = _publicExamInfo.Subjects;
            }
            return subjects;
        }

		/// <summary>
		/// 绑定科目数据
		/// </summary>
		/// <param name="subjectList"></param>
		private void BindSubject(IEnumerable<Subject> subjectList)
		{
			// SubjectID becomes the value. SaveSelectedSubjectID, GetSubjectItemsNew, the merge
			// lookup and the validation (as TrueSubjectID) all read it.
			listBoxSubject.DataSource = subjectList;
			listBoxSubject.DisplayMember = "SubjectName";
			listBoxSubject.ValueMember = "SubjectID";
		}

        #endregion

        #region 私有上传下拉模块

        /// <summary>
        /// 绑定下拉框数据源
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="cmb"></param>
        /// <param name="data"></param>
        /// <param name="text"></param>
        /// <param name="value"></param>
        private void BindComBoxDataSource<T>(ComboBox cmb, T data, String text, String value)
        {
            // Clearing DataSource first makes the box reload when the same list instance is passed
            // again. RebindCustomComBox does exactly that with _privateExamList after adding a
            // name to it.
            cmb.DataSource = null;
            cmb.DataSource = data;
            cmb.DisplayMember = text;
            cmb.ValueMember = value;
        }

        /// <summary>
        /// 绑定下拉框 科目列表
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmbExam_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Also called directly after rebinding cmbExam. Empty exam text returns early, so the
            // subject box keeps its previous list.
            string examName = this.cmbExam.Text;
            if (string.IsNullOrEmpty(examName))
            {
                return;
            }
            // Matches subjects by exact exam name. With subjects {A:"x"}, {B:"y"}, {A:"z"} and
            // exam "A", the box gets "x" and "z".
            IList<PrivateSubject> subjects = new List<PrivateSubject>();
            foreach (PrivateSubject subject in _privateSubjectList)
            {
                if (subject.ExamName == examName)
                {
                    subjects.Add(subject);
                }
            }
            BindComBoxDataSource(cmbSubject, subjects, "Name", "Name");
        }

        /// <summary>
        /// 搜索框失去焦点时显示提示文字
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtSearchExam_Leave(object sender, EventArgs e)
        {
            // Puts the hint text back when the box is left empty.
            if (this.txtSearchExam.Text.Trim() == "")
            {
                this.txtSearchExam.Text = "首字母拼音搜索";
            }
        }

        /// <summary>
        /// 搜索框获得焦点时清除提示文字
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtSearchExam_Enter(object sender, EventArgs e)
        {
            // Removes the hint on entry so it is not taken as a search key.
            if (this.txtSearchExam.Text.Trim() == "首字母拼音搜索")
            {
                this.txtSearchExam.Text = "";
            }
        }

        /// <summary>
        /// 根据科目列表选择变化更新试卷类型
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void listBoxSubject_SelectedValueChanged(object sender, EventArgs e)
        {
			// With no subject selected, the history slot is emptied and the paper-type box is
			// disabled. The user must pick a subject before choosing a type.
			if (this.listBoxSubject.SelectedValue == null)
			{
				this.listBoxSubject.ClearSelected();
				SaveSelectedSubjectID("");
				this.cmbPaperType.Enabled = false;
				return;
			}
			string subjectId = listBoxSubject.SelectedValue.ToString();
			SaveSelectedSubjectID(subjectId);
			// Paper types are fetched from the server again on every subject change.
			IEnumerable<SubjectItem> items = GetSubjectItemsNew(subjectId);
			BindSubjectItem(items);

            // The private tab keeps the box locked. There the type comes from DefaultPaperType or
            // chkPrivate_Click.
            cmbPaperType.Enabled = (_uploadType != UploadType.Private);
        }

		

		/// <summary>
		/// 保存当前操作状态下选择的科目
		/// </summary>
		/// <param name="subjectID"></param>
		private void SaveSelectedSubjectID(string subjectID)
        {
            // Partner selections go to the CP slot. The public and private tabs share the normal
            // slot.
            if (_uploadType == UploadType.Partner)
            {
                _listBoxHistory.CPSelectSubjectID = subjectID;
            }
            else
            {
                _listBoxHistory.NormalSelectSubjectID = subjectID;
            }
        }

        private void txtSearchExam_KeyUp(object sender, KeyEventArgs e)
        {
            // The key is trimmed and uppercased before matching. Both ExamName and PinYin are
            // compared case-sensitively against it.
            string searchKey = this.txtSearchExam.Text.Trim().ToUpper();
            IEnumerable<Exam> examInfo = GetAllExamsByUploadType();
            if (!string.IsNullOrEmpty(searchKey))
            {
                List<Exam> resultList = new List<Exam>();
                List<Exam> startWith = new List<Exam>();
                List<Exam> contains = new List<Exam>();

                // Each exam lands in at most one bucket, and a prefix match wins over a substring
                // match. With key "AB", PinYin "ABC" goes to startWith and "XAB" goes to contains.
                // The result lists all prefix hits first.
                foreach (Exam exam in examInfo)
                {
                    if ((exam.ExamName != null && exam.ExamName.StartsWith(searchKey)) || (exam.PinYin != null && exam.PinYin.StartsWith(searchKey)))
                    {
                        startWith.Add(exam);
                    }
                    else if ((exam.ExamName != null && exam.ExamName.Contains(searchKey)) || (exam.PinYin != null && exam.PinYin.Contains(searchKey)))
                    {
                        contains.Add(exam);
                    }
                }
                if (startWith.Count > 0)
                {
                    resultList.AddRange(startWith);
                }
                if (contains.Count > 0)
                {
                    resultList.AddRange(contains);
                }
                BindExam(resultList);

                // The first hit is selected and its subjects are bound, so typing immediately
                // changes the target exam.
                if (resultList.Count > 0)
                {
                    listBoxExam.SelectedValue = resultList[0].ExamID;
                    BindSubjectByValue(resultList[0].ExamID);
                }
                else if (listBoxExam.Items.Count == 0)
                {
                    // When the filtered list is empty, the subject list is emptied so no subject
                    // of the previous exam stays visible.
                    BindSubject(new List<Subject>());
                    listBoxSubject.ClearSelected();
                }
            }
            else
            {
                // An empty key restores the full list. The loop breaks after its first pass, so
                // only the first exam is selected and bound.
                BindExam(examInfo);
                foreach (var exam in examInfo)
                {
                    string selectedValue = exam.ExamID;
                    listBoxExam.SelectedValue = selectedValue;
                    BindSubjectByValue(selectedValue);
                    break;
                }
            }
        }

        /// <summary>
        /// 验证是否存在相同考试名称和科目名称
        /// </summary>
        /// <param name="examName"></param>
        /// <param name="subjectName"></param>
        /// <returns></returns>
        private bool ValidateExamAndSubjectIsExists(string examName, string subjectName)
        {
            // Returns true only when the name matches a public exam and the subject is empty or
            // matches no public subject name. Subjects of every public exam are compared, not only
            // that exam's. The caller takes true as a reason to move the user back to the public
            // lists.
            if (!string.IsNullOrEmpty(examName))
            {
                foreach (var item in _publicExamInfo.Exams)
                {
                    if (item.ExamName == examName)
                    {
                        if (!string.IsNullOrEmpty(subjectName))
                        {
                            //科目是否已存在
                            foreach (var itemSubject in _publicExamInfo.Subjects)
                            {
                                if (itemSubject.SubjectName == subjectName)
                                {
                                    return false;
                                }
                            }
                        }
                        return true;
                    }
                }
            }
            return false;
        }

        #endregion

        #region  页面事件
        private void lnkLogin_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The link text tracks the login state: "登录" means logged out, and anything else
            // offers logout.
            string btnTest = lnkLogin.Text;
            if (btnTest == "登录")
            {
                UserLogin();

                CheckUserHasLogin();
            }
            else
            {
                DialogResult isExit = MsgBoxHelper.ShowYesNoBox("您确定要注销吗？", "提示", MessageBoxIcon.Asterisk);
                if (isExit == DialogResult.Yes)
                {
                    // The partner tab is hidden on logout. If it was active, the private tab is
                    // selected first so no hidden tab stays current.
                    HidenTabCPUpload();

                    if (_uploadType == UploadType.Partner)
                    {
                        lblTabPrivte.Image = global::QuaveDex.Properties.Resources.tab_selected;
                        lblTabCPUpload.Image = global::QuaveDex.Properties.Resources.tab_normal;
                        lblTab_Click(lblTabPrivte, null);
                        lblTabPrivte_Click(null, null);
                    }

                    // A blank user replaces the singleton, so the next upload's CheckBeforeUpload
                    // finds no Base64Name and asks for login again.
                    UserInfoInstance.Instance = new UserInfo();
                    // pnTitle_Paint draws the user name, so the title is repainted at once through
                    // CreateGraphics.
                    using (Graphics gh = this.pnTitle.CreateGraphics())
                    {
                        PaintEventArgs e1 = new PaintEventArgs(gh, pnTitle.ClientRectangle);
                        pnTitle_Paint(pnTitle, e1);
                    }

                    checkBox1.Visible = false;
                    treeView1.Visible = false;
                    lnkLogin.Text = "登录";
                    lblFocus.Focus();
                }
            }
        }

        /// <summary>
        /// 检测是否已登录
        /// </summary>
        private void CheckUserHasLogin()
        {
            // Focus moves to the label used for holding focus, so no input control keeps it after
            // the dialog.
            lblFocus.Focus();
            if (!string.IsNullOrEmpty(UserInfoInstance.Instance.UserName))
            {
                lnkLogin.Text = "注销";

                // Only VIP accounts get the partner tab back after login.
                if (UserInfoInstance.Instance.isVIP)
                {
                    ShowTabCPUpload();
                }
            }
        }

        private void lnkAbout_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            FrmAbout frmabout = new FrmAbout();
            frmabout.ShowDialog();
            lblFocus.Focus();
        }

        /// <summary>
        /// 试卷上传  清空操作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lblUploadPubFile_Click(object sender, EventArgs e)
        {
            ClearCtrlValue();
        }

        private void lnkLblPrivateExplain_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Opens the page in the external browser.
            HttpUtils.OpenUrlByBrower(AppConfig.PrivatePaperExplainUrl);
        }

        /// <summary>
        /// 模板一下载
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lnkTemplate1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            DownTemplate("模板一.docx", AppConfig.WordTemplateOneUrl);
        }

        private void lnkTemplate_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            DownTemplate("模板二.docx", AppConfig.WordTemplateTwoUrl);
        }

        private void lnkTemplateExcel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            DownTemplate("模板.xls", AppConfig.ExcelTemplateUrl);
        }

        private void DownTemplate(string fileName, string url)
        {
            // A cancelled folder dialog returns an empty path, and nothing is downloaded.
            // Otherwise DownThread saves the file under the chosen folder with the given name.
            string path = SelectSaveTemplatePath();
            if (!string.IsNullOrEmpty(path))
            {
                var fileFullName = Path.Combine(path, fileName);
                DownThread thread = new DownThread(url, fileFullName);
                thread.Start();
            }
        }

        private string SelectSaveTemplatePath()
        {
            string path = string.Empty;
            FolderBrowserDialog dialog = new FolderBrowserDialog();
            dialog.Description = "请选择模板保存的路径";
            if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                path = dialog.SelectedPath;
            }
            return path;
        }

        /// <summary>
        /// 解决上传说明页面超级链接按钮“模板下载”的问题
        /// </summary>
        private void wbUploadExplain_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            // Each time the explain page finishes loading, every anchor in it gets a click handler
            // that keeps links out of the embedded browser.
            HtmlElementCollection hec = wbUploadExplain.Document.GetElementsByTagName("a");
            foreach (HtmlElement he in hec)
            {
                // Template links are recognized by the template file names in their outer HTML.
                if (he.OuterHtml.IndexOf("模板一.docx") != -1 || he.OuterHtml.IndexOf("模板二.docx") != -1 || he.OuterHtml.IndexOf("模板.xls") != -1)
                {
                    he.Click += new HtmlElementEventHandler(Template_Click);
                }
                else
                {
                    he.Click += new HtmlElementEventHandler(Other_Click);
                }
            }
        }

        private void Template_Click(object sender, HtmlElementEventArgs e)
        {
            string url = ((HtmlElement)sender).GetAttribute("href");
            string fileName = string.Empty;
            // The saved name follows the href. A link containing 模板二.docx is saved as
            // Word模板二.docx, and any other template link is saved as Excel模板.xls.
            if (url.IndexOf("模板一.docx") != -1)
            {
                fileName = "Word模板一.docx";
            }
            else if (url.IndexOf("模板二.docx") != -1)
            {
                fileName = "Word模板二.docx";
            }
            else
            {
                fileName = "Excel模板.xls";
            }
            DownTemplate(fileName, url);
            // Setting ReturnValue to false cancels the navigation inside the embedded browser.
            e.ReturnValue = false;
        }

        private void Other_Click(object sender, HtmlElementEventArgs e)
        {
            string url = ((HtmlElement)sender).GetAttribute("href");
            // Links that are not templates open in the external browser instead.
            HttpUtils.OpenUrlByBrower(url);
            e.ReturnValue = false;
        }


        private void lblUploadPubFile_MouseEnter(object sender, EventArgs e)
        {
            Label l = (Label)sender;
            // Hover colors for the choose and clear buttons. The leave handler restores the panel
            // background.
            l.BackColor = Color.FromArgb(222, 237, 246);
        }

        private void lblUploadPubFile_MouseLeave(object sender, EventArgs e)
        {
            Label l = (Label)sender;
            l.BackColor = Color.FromArgb(246, 246, 247);
        }

        private void lblPrivateUpload_MouseEnter(object sender, EventArgs e)
        {
            Label l = (Label)sender;
            l.Image = global::QuaveDex.Properties.Resources.uploadSelected;
        }

        private void lblPrivateUpload_MouseLeave(object sender, EventArgs e)
        {
            Label l = (Label)sender;
            l.Image = global::QuaveDex.Properties.Resources.uploadNormal;
        }

        //窗体最大化时边框显示问题
        private void frMain_Paint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            // FormBorderStyle is None, so the form draws its own raised edge on each paint.
            ControlPaint.DrawBorder3D(g, this.ClientRectangle, Border3DStyle.Raised);
        }
        private void pnTitle_MouseDown(object sender, MouseEventArgs e)
        {
            // Only single clicks start a drag, so double clicks still reach pnTitle_DoubleClick.
            // Dragging is off while the form is maximized.
            if (e.Clicks == 1 && !maxStatus)
            {
                ReleaseCapture();
                SendMessage(Handle, WM_SYSCOMMAND, SC_MOVE + HTCAPTION, 0);
            }
        }

        /// <summary>
        /// 窗体变化-储存窗体边框为背景图，防止画图中的窗体白色边框
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pnTitle_Resize(object sender, EventArgs e)
        {
            // Clears the form surface and draws the raised border at once, without waiting for a
            // paint message.
            using (Graphics g = this.CreateGraphics())
            {
                g.Clear(this.BackColor);
                ControlPaint.DrawBorder3D(g, this.ClientRectangle, Border3DStyle.Raised);
            }
        }

        /// <summary>
        /// 窗体最大化还原
        /// </summary>
        /// <param name="Msg"></param>
        protected override void WndProc(ref Message Msg)
        {
            // While the custom maximize is active, message 0x001A refits the form to the current
            // working area.
            if (maxStatus && Msg.Msg == 0x001A)
            {
                this.Top = Screen.GetWorkingArea(this).Top;
                this.Left = Screen.GetWorkingArea(this).Left;
                this.Size = new Size(Screen.GetWorkingArea(this).Width, Screen.GetWorkingArea(this).Height);
            }
            else if (Msg.Msg == 0x0084)
            {//WM_NCHITTEST=132
                // LParam carries the cursor's screen position: x in the low 16 bits and y in the
                // high 16 bits. It is compared with Left and Top, which are also screen
                // coordinates for this top-level form.
                int x = (int)Msg.LParam & 0xFFFF;
                int y = (int)Msg.LParam >> 16;//标记鼠标的坐标

                {
                    // The bottom-right corner is a 6-pixel zone. With Left 100, Width 1151, Top 50
                    // and Height 893, a cursor at x ≥ 1245 and y ≥ 937 reports a bottom-right
                    // resize.
                    if (x >= (this.Left + this.Width - 6) && y >= (this.Top + this.Height - 6))
                    {
                        Msg.Result = new IntPtr(17); //HT_BOTTOMRIGHT;
                        return;
                    }
                    // The right edge is a 2-pixel band. With the same bounds that is x ≥ 1249.
                    if (x >= (this.Left + this.Width - 2))
                    {
                        Msg.Result = new IntPtr(11); //HT_RIGHT;
                        return;
                    }

                    if (y >= (this.Top + this.Height - 2))
                    {
                        Msg.Result = new IntPtr(15); //HT_BOTTOM;
                        return;
                    }
                    // Left is tested before top, so the top-left corner resizes horizontally only.
                    if (x <= (this.Left + 2))
                    {
                        Msg.Result = new IntPtr(10); //HT_LEFT;
                        return;
                    }
                    if (y <= (this.Top + 2))
                    {
                        Msg.Result = new IntPtr(12); //HT_TOP;
                        return;
                    }
                }
            }
            // Every other message, and hits away from the edges, get default handling.
            base.WndProc(ref Msg);
        }

        /// <summary>
        /// 窗体最大化还原
        /// </summary>
        private void SetMax()
        {
            // Toggles between the saved bounds and the working area, instead of using WindowState.
            if (maxStatus)
            {
                this.Location = originalPoint;
                this.Size = originalSize;
                maxStatus = false;
            }
            else
            {
                originalPoint = this.Location;
                originalSize = this.Size;
                // The working area leaves out the taskbar, so the maximized form does not cover
                // it.
                this.Top = Screen.GetWorkingArea(this).Top;
                this.Left = Screen.GetWorkingArea(this).Left;
                this.Size = new Size(Screen.GetWorkingArea(this).Width, Screen.GetWorkingArea(this).Height);
                maxStatus = true;
            }

            // Swaps the button image and its hover handlers to match the new state.
            this.SetMaxFormImage();
        }

        /// <summary>
        /// 关闭窗体
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lblClose_Click(object sender, EventArgs e)
        {
            // User selections are saved only when the user confirms the exit.
            DialogResult isExit = MsgBoxHelper.ShowYesNoBox("是否确定退出？", "提示", MessageBoxIcon.Asterisk);
			if (isExit == DialogResult.Yes)
			{
				SaveUserSeletedItems();
				Application.Exit();
			}
        }

        /// <summary>
        /// 最大化窗体
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lblMaxForm_Click(object sender, EventArgs e)
        {
            SetMax();
        }

        /// <summary>
        /// 最小化窗体
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lblMinForm_Click(object sender, EventArgs e)
        {
            // Minimizes through the API call, because the form has no system minimize button.
            ShowWindowAsync(this.Handle, SW_SHOWMINIMIZED);
        }

        /// <summary>
        /// 双击实现最大化窗体和还原窗体
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pnTitle_DoubleClick(object sender, EventArgs e)
        {
            SetMax();
        }

        /// <summary>
        /// 给窗口标题区域面板添加paint事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pnTitle_Paint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            // Clears with the panel color, then draws the form Text and the decrypted user name at
            // fixed positions. The fonts are disposed after drawing.
            g.Clear(pnTitle.BackColor);
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            using (Font titleFont = new Font("宋体", 12), userFont = new Font("宋体", 10))
            {
                g.DrawString(this.Text, titleFont, Brushes.White, 5.0f, 6.0f);

                string user = EncryptUtils.DEncrypt(UserInfoInstance.Instance.UserName);
                g.DrawString(user, userFont, Brushes.White, 150.0f, 10.0f);
            }
        }

        /// <summary>
        /// 设置最大化窗体的图片
        /// </summary>
        private void SetMaxFormImage()
        {
            // All four handlers are removed first, which is harmless for ones not attached.
            // Repeated toggles therefore do not stack hover handlers.
            lblMaxForm.MouseLeave -= new EventHandler(this.lblMaxForm_MouseLeave);
            lblMaxForm.MouseLeave -= new EventHandler(this.lblReductionForm_MouseLeave);
            lblMaxForm.MouseEnter -= new EventHandler(this.lblMaxForm_MouseEnter);
            lblMaxForm.MouseEnter -= new EventHandler(this.lblReductionForm_MouseEnter);

            // When maximized, the button shows the restore image and restore hover images.
            // Otherwise it shows the maximize set.
            if (maxStatus)
            {

                lblMaxForm.Image = global::QuaveDex.Properties.Resources.reductionNormal;
                lblMaxForm.MouseEnter += new EventHandler(this.lblReductionForm_MouseEnter);
                lblMaxForm.MouseLeave += new EventHandler(this.lblReductionForm_MouseLeave);
            }
            else
            {
                lblMaxForm.Image = global::QuaveDex.Properties.Resources.maxNormal;
                lblMaxForm.MouseEnter += new EventHandler(this.lblMaxForm_MouseEnter);
                lblMaxForm.MouseLeave += new EventHandler(this.lblMaxForm_MouseLeave);
            }
        }

        /// <summary>
        /// 鼠标移到关闭按钮上时图片闪烁
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lblClose_MouseEnter(object sender, EventArgs e)
        {
            // Hover swaps the close image, and MouseLeave restores it.
            Label l = (Label)sender;
            l.Image = global::QuaveDex.Properties.Resources.closeSelect;
        }

        private void lblClose_MouseLeave(object sender, EventArgs e)
        {
            Label l = (Label)sender;
            l.Image = global::QuaveDex.Properties.Resources.closeNormal;
        }

        private void lblMaxForm_MouseEnter(object sender, EventArgs e)
        {
            Label l = (Label)sender;
            l.Image = global::QuaveDex.Properties.Resources.maxSelected;
        }

        private void lblMaxForm_MouseLeave(object sender, EventArgs e)
        {
            Label l = (Label)sender;
            l.Image = global::QuaveDex.Properties.Resources.maxNormal;
        }

        private void lblReductionForm_MouseEnter(object sender, EventArgs e)
        {
            Label l = (Label)sender;
            l.Image = global::QuaveDex.Properties.Resources.reductionSelected;
        }

        private void lblReductionForm_MouseLeave(object sender, EventArgs e)
        {
            Label l = (Label)sender;
            l.Image = global::QuaveDex.Properties.Resources.reductionNormal;
        }

        private void lblMinForm_MouseEnter(object sender, EventArgs e)
        {
            Label l = (Label)sender;
            l.Image = global::QuaveDex.Properties.Resources.minSelected;
        }

        private void lblMinForm_MouseLeave(object sender, EventArgs e)
        {
            Label l = (Label)sender;
            l.Image = global::QuaveDex.Properties.Resources.minNormal;
        }

        /// <summary>
        /// 窗体头部Tab鼠标事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lblTab_MouseEnter(object sender, EventArgs e)
        {
            // Hover styling for unselected tabs. lblTab_Click attaches these handlers only to tabs
            // that are not selected.
            Label l = (Label)sender;
            l.ForeColor = Color.White;
            l.Image = global::QuaveDex.Properties.Resources.tab_selected;
        }

        private void lblTab_MouseLeave(object sender, EventArgs e)
        {
            Label l = (Label)sender;
            l.ForeColor = Color.Black;
            l.Image = global::QuaveDex.Properties.Resources.tab_normal;
        }

        private void lblUpload_MouseEnter(object sender, EventArgs e)
        {
            Label l = (Label)sender;
            l.BackColor = Color.FromArgb(16, 136, 192);
        }

        private void lblUpload_MouseLeave(object sender, EventArgs e)
        {
            Label l = (Label)sender;
            l.BackColor = Color.FromArgb(0, 97, 143);
        }


        /// <summary>
        /// 隐藏合作上传
        /// </summary>
        private void HidenTabCPUpload()
        {
            // The notice tab moves into the partner tab's slot at x=273 so no gap shows.
            // ShowTabCPUpload moves it back to 387.
            this.lblTabCPUpload.Visible = false;
            this.lblTabNotice.Location = new Point(273, 8);
        }
		/// <summary>
		/// 显示合作上传
		/// </summary>
		private void ShowTabCPUpload()
        {
            this.lblTabCPUpload.Visible = true;
            this.lblTabNotice.Location = new Point(new Size(387, 8));
        }

        /// <summary>
        /// 初始化顶部Tab状态
        /// </summary>
        private void InitTopTab()
        {
            // The tab order here is the order lblTab_Click walks when restyling.
            _labelTabs.Add(lblTabNotice);
            _labelTabs.Add(lblTabCPUpload);
            _labelTabs.Add(lblTabPrivte);
            _labelTabs.Add(lblTabPulic);

            foreach (Label item in _labelTabs)
            {
                item.MouseEnter -= new EventHandler(this.lblTab_MouseEnter);
                item.MouseLeave -= new EventHandler(this.lblTab_MouseLeave);
                // The private tab is skipped because it is selected right below. lblTab_Click then
                // removes and re-adds the handlers on the other tabs.
                if (item != lblTabPrivte)
                {
                    item.MouseEnter += new EventHandler(this.lblTab_MouseEnter);
                    item.MouseLeave += new EventHandler(this.lblTab_MouseLeave);
                    item.Click += new EventHandler(this.lblTab_Click);
                }
            }
            // Startup opens the private tab. lblTab_Click styles it, and lblTabPrivte_Click
            // switches the mode and binds the lists.
            lblTab_Click(lblTabPrivte, null);
            lblTabPrivte_Click(null, null);
        }

        private void lblTab_Click(object sender, EventArgs e)
        {
            // Runs as the shared Click handler and is also called directly with a chosen tab as
            // sender.
            Label l = (Label)sender;
            foreach (Label item in _labelTabs)
            {
                item.MouseEnter -= new EventHandler(this.lblTab_MouseEnter);
                item.MouseLeave -= new EventHandler(this.lblTab_MouseLeave);
                item.Click -= new EventHandler(this.lblTab_Click);
                // The selected tab loses its hover and click handlers, so hovering cannot
                // overwrite its selected image.
                if (l == item)
                {
                    item.Image = global::QuaveDex.Properties.Resources.tab_selected;
                    item.ForeColor = Color.White;
                }
                else
                {
                    item.Image = global::QuaveDex.Properties.Resources.tab_normal;
                    item.MouseEnter += new EventHandler(this.lblTab_MouseEnter);
                    item.MouseLeave += new EventHandler(this.lblTab_MouseLeave);
                    item.ForeColor = Color.Black;
                    item.Click += new EventHandler(this.lblTab_Click);
                }
            }
        }

        /// <summary>
        /// 公开上传点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lblTabPulic_Click(object sender, EventArgs e)
        {
            // Lists are rebound only when the mode changes, so clicking the current tab again
            // keeps the selections.
            if (_uploadType != UploadType.Normal)
            {
                _uploadType = UploadType.Normal;
                //绑定下拉数据
                BindListBox(_listBoxHistory.NormalSelectExamID, _listBoxHistory.NormalSelectSubjectID);
            }
            this.lblUploadNotice.Text = "公开上传：";
            this.gbTemplateDown.Visible = true;
            this.pnUploadMain.Visible = true;
            this.lnkLblPrivateExplain.Visible = false;
            this.PnWebBrowser.Visible = false;
            this.gbPrivateExamInfo.Visible = false;
            this.pnPublicInfo.Visible = true;
            this.pnCPUpload.Visible = false;

            _currentPaperType = PaperType.Public;

            // The merge checkbox and tree are shown only to VIP accounts.
            if (UserInfoInstance.Instance.isVIP)
            {
                checkBox1.Visible = true;
                treeView1.Visible = true;
            }
            else
            {
                checkBox1.Visible = false;
                treeView1.Visible = false;
            }


            CtrlExamSubjectControl(true);
        }

        /// <summary>
        /// 私有上传点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lblTabPrivte_Click(object sender, EventArgs e)
        {
            // Binds from the normal history slot, because the private tab shares the public exam
            // cache.
            if (_uploadType != UploadType.Private)
            {
                _uploadType = UploadType.Private;
                //绑定下拉数据
                BindListBox(_listBoxHistory.NormalSelectExamID, _listBoxHistory.NormalSelectSubjectID);
            }
            this.lblUploadNotice.Text = "私有上传：";

            this.pnUploadMain.Visible = true;
            this.gbTemplateDown.Visible = true;
            this.lnkLblPrivateExplain.Visible = true;
            this.PnWebBrowser.Visible = false;
            this.gbPrivateExamInfo.Visible = true;
            this.pnPublicInfo.Visible = false;
            this.pnCPUpload.Visible = false;
            _currentPaperType = PaperType.Private;

            checkBox1.Visible = false;
            treeView1.Visible = false;

            DefaultPaperType();
            // When chkPrivate is checked, the user types their own exam and subject in the combo
            // boxes instead of using the lists.
            CtrlExamSubjectControl(!chkPrivate.Checked);
        }

        /// <summary>
        /// 赋默认的试卷类型
        /// </summary>
        private void DefaultPaperType()
        {
            // Private tab only. It picks the first of 模拟试题, 练习题 or 章节练习 and falls back to 历年真题.
            bool hashValue = false;
            if (this.listBoxSubject.Items.Count != 0 && _uploadType == UploadType.Private && this.cmbPaperType.Items.Count >= 1)
            {
                int index = 0;
                foreach (SubjectItem item in cmbPaperType.Items)
                {
                    string itemname = item.ItemName;
                    // The first matching item wins. With [历年真题, 章节练习], 章节练习 is chosen. With only
                    // [历年真题], the fallback loop selects it.
                    if (item.ItemName == "模拟试题" ||
                        item.ItemName == "练习题" ||
                        item.ItemName == "章节练习")
                    {
                        cmbPaperType.SelectedIndex = index;
                        hashValue = true;
                        break;
                    }
                    index++;
                }
                if (!hashValue)
                {
                    index = 0;
                    foreach (SubjectItem item in cmbPaperType.Items)
                    {
                        if (item.ItemName == "历年真题")
                        {
                            cmbPaperType.SelectedIndex = index;
                            hashValue = true;
                            break;
                        }
                        index++;
                    }
                }
            }

            // With no subjects, or none of the names above, the private tab gets a fixed list of
            // the placeholder and 模拟试题 (ItemID "mnst"), with the second entry selected.
            if (!hashValue && _uploadType == UploadType.Private)
            {
                List<SubjectItem> items = new List<SubjectItem>()
                {
                    new SubjectItem { ItemType="",ItemName="--请选择--"},
                    new SubjectItem { ItemID="mnst",ItemType="mnst",ItemName="模拟试题"}
                };
                cmbPaperType.DataSource = items;
                cmbPaperType.SelectedIndex = 1;
            }
        }

        /// <summary>
        /// 合作上传切换事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lblTabCPUpload_Click(object sender, EventArgs e)
        {
            // Binds from the partner history slot and the partner exam cache.
            if (_uploadType != UploadType.Partner)
            {
                _uploadType = UploadType.Partner;
                //绑定下拉数据
                BindListBox(_listBoxHistory.CPSelectExamID, _listBoxHistory.CPSelectSubjectID);
            }
            lblUploadNotice.Text = "合作上传：";
            this.gbTemplateDown.Visible = true;
            this.pnUploadMain.Visible = true;
            this.lnkLblPrivateExplain.Visible = false;
            this.PnWebBrowser.Visible = false;
            this.gbPrivateExamInfo.Visible = false; ;
            this.pnPublicInfo.Visible = false;
            this.pnCPUpload.Visible = true;
            // Partner uploads use the public paper type. PaperParseFinshed marks them as partner
            // through UploadSource, which it takes from Paper.UploadType.
            _currentPaperType = PaperType.Public;

            checkBox1.Visible = true;
            treeView1.Visible = true;

            CtrlExamSubjectControl(true);
        }

        /// <summary>
        /// 上传须知切换事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lblTabNotice_Click(object sender, EventArgs e)
        {
            // Only changes what is visible. _uploadType keeps the last upload tab.
            this.gbTemplateDown.Visible = false;
            this.pnUploadMain.Visible = false;
            this.lnkLblPrivateExplain.Visible = false;
            this.PnWebBrowser.Visible = true;
            this.gbPrivateExamInfo.Visible = false;
            this.pnPublicInfo.Visible = false;
            this.pnCPUpload.Visible = false;
        }

        /// <summary>
        /// 更新进度条
        /// </summary>
        /// <param name="value"></param>
        /// <param name="text"></param>
        private void UpdateProcess(int value, string text)
        {
            // The value is added to the current bar position unless it equals Maximum, which jumps
            // to full. With Maximum 100 and Value 0, UpdateProcess(10, ...) moves to 10 and shows
            // 10%.
            int val = 0;
            if (value == pbBar.Maximum)
            {
                val = pbBar.Maximum;
            }
            else
            {
                val = pbBar.Value + value;
            }

            pbBar.Value = val;

            // The percentage is val / Maximum × 100, rounded. Step 2 sets Maximum to int.MaxValue,
            // so small steps show 0% until UploadFinsh passes Maximum.
            lblInfo.Text = string.Format("{0}总进度：{1}%", text, Math.Round(((decimal)val / pbBar.Maximum) * 100));
        }

        /// <summary>
        /// 初始化进度条
        /// </summary>
        /// <param name="maxValue"></param>
        /// <param name="minValue"></param>
        /// <param name="text"></param>
        /// <param name="initValue"></param>
        private void InitProgress(int maxValue, int minValue, string text, int initValue)
        {
            // Prefixes the step so the label reads, for example, "1/2 正在检测…总进度：0%".
            if (_handStep == HandStep.Step1)
            {
                text = "1/2 " + text;
            }
            else
            {
                text = "2/2 " + text;
            }
            pbBar.Visible = true;
            // Maximum is set before Value, so initValue is checked against the new range.
            pbBar.Maximum = maxValue;
            pbBar.Minimum = minValue;
            pbBar.Value = initValue;

            lblInfo.Text = string.Format("{0}总进度：{1}%", text, initValue);
        }

        /// <summary>
        /// 异步启动更新进度条
        /// </summary>
        /// <param name="value"></param>
        private void BeginUpdateProcess(int value, string msg)
        {
            // Substitutes the default text when the message is empty and prefixes the step. The
            // lock serializes concurrent callers.
            lock (_lockObject)
            {
                if (string.IsNullOrEmpty(msg))
                {
                    msg = _pbStep1Info;
                }
                if (_handStep == HandStep.Step1)
                {
                    msg = "1/2   " + msg;
                }
                else
                {
                    msg = "2/2  " + msg;
                }
            }
            // BeginInvoke returns at once, and UpdateProcess runs later on the UI thread.
            this.BeginInvoke(new QuaveDex.Business.Action<int, string>(UpdateProcess), value, msg);
        }

        /// <summary>
        /// 异步启动输出信息
        /// </summary>
        /// <param name="value"></param>
        private void BeginOutPutInfo(string msg, string reason, bool isFinshed)
        {
            // Queues OutPutInfo on the UI thread, so worker threads never touch txtInfo directly.
            this.BeginInvoke(new System.Action<string, string, bool>(OutPutInfo), msg, reason, isFinshed);
        }

        /// <summary>
        /// 获取试卷文件名
        /// </summary>
        /// <param name="paperType"></param>
        /// <returns></returns>
        private string GetUploadFileName(PaperType paperType)
        {
            // Returns just the name part of the chosen path, such as "a.docx" for a full path.
            string s = string.Empty;
            s = Path.GetFileName(this.txtUploadFileName.Text);
            return s;
        }

        /// <summary>
        /// 清空操作
        /// </summary>
        private void ClearCtrlValue()
        {
            // Clears only the paper-info and upload panels. The exam and subject lists lie outside
            // them and stay as they are.
            ClearChildrenCtrlValue(pnExamInfo);
            ClearChildrenCtrlValue(pnUpload);
        }

        /// <summary>
        /// 递归清空父容器中的控件内容
        /// </summary>
        /// <param name="parentContainer"></param>
        public void ClearChildrenCtrlValue(Control parentContainer)
        {
            // Recurses into any child that has children, and clears only leaf controls whose exact
            // type name matches. Subclasses such as LinkLabel are left alone. In pnExamInfo this
            // empties txtPaperName, unchecks chkQuestionNo, resets cmbPaperType to index 0 and
            // clears the score fields in pnBottomPaperInfo.
            for (int i = 0; i < parentContainer.Controls.Count; i++)
            {
                if (parentContainer.Controls[i].HasChildren)
                {
                    ClearChildrenCtrlValue(parentContainer.Controls[i]);
                    continue;
                }
                switch (parentContainer.Controls[i].GetType().Name)
                {
                    case "TextBox":
                        parentContainer.Controls[i].Text = "";
                        break;
                    case "RadioButton":
                        ((RadioButton)parentContainer.Controls[i]).Checked = false;
                        break;
                    case "CheckBox":
                        ((CheckBox)parentContainer.Controls[i]).Checked = false;
                        break;
                    case "ComboBox":
                        ((ComboBox)parentContainer.Controls[i]).SelectedIndex = 0;
                        break;
                    case "ListBox":
                        ((ListBox)parentContainer.Controls[i]).Text = "";
                        break;
                }
            }
        }

        /// <summary>
        /// 控制操作控件是否可用
        /// </summary>
        /// <param name="isEnable"></param>
        private void CtrlControlInUpload(bool isEnable)
        {
            // Disables the whole main panel, tabs included, while parsing or uploading. The
            // finish, cancel and error paths re-enable it.
            this.pnMain.Enabled = isEnable;
        }

        /// <summary>
        /// 异步输出信息
        /// </summary>
        /// <param name="msg"></param>
        public void OutPutInfo(string msg, string result = null, bool isFinshed = false)
        {
            // Each entry is stamped with HH:mm:ss. A reason, when given, goes on its own line, and
            // a dashed separator follows.
            if (string.IsNullOrEmpty(result))
            {
                msg = string.Format("【{0}】：{1}\r\n------------\r\n", DateTime.Now.ToString("HH:mm:ss"), msg);
            }
            else
            {
                msg = string.Format("【{0}】：{1}\r\n原因：{2}\r\n------------\r\n", DateTime.Now.ToString("HH:mm:ss"), msg, result);
            }

            string info = txtInfo.Text;

            // Log text over 102400 characters is cut to its first 71680 before the new entry is
            // added. A 110000-character log keeps 71680 characters plus the new message.
            info = info.Length > 102400 ? info.Remove(71680) : info;
            if (isFinshed)
            {
                // Final messages are set off by two blank lines.
                msg = "\r\n\r\n" + msg;
            }
            info = info + msg;
            txtInfo.Text = info;
        }

        /// <summary>
        /// 打开url（说明、下一版本地址）
        /// </summary>
        /// <param name="url"></param>
        /// <param name="wb"></param>
        public void GoToHttp(string url, WebBrowser wb)
        {
            // frMain_Shown starts this through a delegate's BeginInvoke. An empty URL does
            // nothing.
            if (string.IsNullOrEmpty(url))
            {
                return;
            }
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                // A malformed URL makes the Uri constructor throw. The catch writes the error to
                // the log box and to the logger.
                wb.Navigate(new Uri(url));
            }
            catch (Exception ex)
            {
                OutPutInfo("打开文件出错。", ex.Message);
                Logger.Error("打开文件出错。", ex);
            }
            finally
            {
                // The wait cursor is reset whether or not navigation started.
                Cursor.Current = Cursors.Default;
            }
        }
        #endregion

        private void cmbPaperType_SelectedValueChanged(object sender, EventArgs e)
        {
            // Also wired to SelectedValueChanged of cmbExam and cmbSubject, but it always reads
            // cmbPaperType.
            var cmbPaperTypeSelectedValue = this.cmbPaperType.SelectedValue;
            bool isChapterPaper = false;
            // Uses the same chapter test as ValidateAndGetPaperInfo: a type containing 章节 or vip
            // (in any case) has no score fields, so the notice panel replaces them.
            if (cmbPaperType.Text.IndexOf("章节")>-1 || cmbPaperType.Text.ToLower().IndexOf("vip")>-1)
            {
                isChapterPaper = true;
            }

            if (cmbPaperTypeSelectedValue != null && isChapterPaper != false)
            {
               
                pnBottomPaperInfo.Visible = false;
                pnChapterNotice.Visible = true;
            }
            else
            {
               
                pnBottomPaperInfo.Visible = true;
                pnChapterNotice.Visible = false;
            }

            // The merge tree is rebuilt only when exam, subject and type are all selected and a
            // user ID exists. It is cleared before the empty-string checks, so a stale tree never
            // survives.
            if (cmbPaperTypeSelectedValue != null && listBoxExam.SelectedValue !=null && UserInfoInstance.Instance.UserID!=null && listBoxSubject.SelectedValue != null)
            {
                _MergeList.Clear();
                treeView1.Nodes.Clear();
                if ((string.IsNullOrEmpty(listBoxExam.SelectedValue.ToString())) || (string.IsNullOrEmpty(listBoxSubject.SelectedValue.ToString())) || (string.IsNullOrEmpty(cmbPaperTypeSelectedValue.ToString())) || (string.IsNullOrEmpty(UserInfoInstance.Instance.UserID)))
                {
                    return;
                }
                // Fetches the merge candidates for this exam, subject, type and user. Each item's
                // ID becomes a tree node name.
                string url = PaperUploadService.GetChapterMergeUrl(listBoxExam.SelectedValue.ToString(), listBoxSubject.SelectedValue.ToString(), cmbPaperTypeSelectedValue.ToString(), UserInfoInstance.Instance.UserID);
                string result = HttpUtils.GetHttpResponse(url,"");
                var resp = JsonConvert.DeserializeObject<ServiceResult>(result);
                if (resp.StatusCode == 200)
                {
                    foreach (var item in resp.Data.Children())
                    {
                        ChapterMerge itemChapterMerge = new ChapterMerge();
                        itemChapterMerge.ExamID = item["ExamID"].ToString();
                        itemChapterMerge.SubjectID = item["SubjectID"].ToString();
                        itemChapterMerge.ItemID = item["ItemID"].ToString();
                        itemChapterMerge.ID = item["ID"].ToString();
                        itemChapterMerge.Name = item["Name"].ToString();
                        itemChapterMerge.ParentID = item["ParentID"].ToString();
                        itemChapterMerge.SortNo = Convert.ToInt32(item["SortNo"]);
                        itemChapterMerge.IsLevel = Convert.ToInt32(item["IsLevel"]);

                        _MergeList.Add(itemChapterMerge);
                    }

                    // Top node "全部" is named "root", and ValidateMerge refuses it as a merge
                    // target.
                    TreeNode node = new TreeNode();
                    node.Name = "root";
                    node.Text = "全部";

                    this.treeView1.Nodes.Add(node);
                    // Top-level items use ParentID "root" when any item does. Otherwise items with
                    // an empty ParentID are treated as top level.
                    var hasRoot = _MergeList.Where(s => s.ParentID == "root");

                    if (hasRoot == null)
                    {
                        BindItem(node, _MergeList, "");
                    }
                    else if (hasRoot.Count() == 0)
                    {
                        BindItem(node, _MergeList, "");
                    }
                    else
                    {
                        BindItem(node, _MergeList, "root");
                    }
                    // Expands the tree and scrolls back to the root.
                    this.treeView1.ExpandAll();
                    this.treeView1.Nodes[0].EnsureVisible();
                }

            }
        }

        private void chkPrivate_Click(object sender, EventArgs e)
        {
            // Checked means the user types their own exam and subject. The lists are disabled and
            // the paper type is reset to the default items at index 2.
            if (chkPrivate.Checked)
            {
                CtrlExamSubjectControl(false);
                cmbPaperType.DataSource = SubjectItem.GetDefaultItem();
                cmbPaperType.SelectedIndex = 2;
            }
            else
            {
                CtrlExamSubjectControl(true);
            }
        }

        /// <summary>
        /// 私有，公开考试试题 控制 考试与科目的可用性
        /// </summary>
        /// <param name="enable"></param>
        private void CtrlExamSubjectControl(bool enable)
        {
            // The lists and the paper-type box follow enable, and the two private combo boxes take
            // the opposite state.
            listBoxExam.Enabled = enable;
            listBoxSubject.Enabled = enable;
            cmbExam.Enabled = !enable;
            cmbSubject.Enabled = !enable;
            cmbPaperType.Enabled = enable;
        }

        /// <summary>
        /// 上传控件大小
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pnUploadMain_Resize(object sender, EventArgs e)
        {
            // Widths follow the form width, less 30 pixels. With form width 1151, panel1 at X 847
            // becomes 274 wide, the tree 244, and txtInfo at X 19 becomes 1102.
            int w = this.Width;

            panel1.Width = w - panel1.Location.X - 30;
            treeView1.Width = panel1.Width - 30;

            txtInfo.Width = w - txtInfo.Location.X - 30;
        }

        /// <summary>
        /// Flat merge list from the server, rebuilt on each paper-type change and turned into the
        /// tree by BindItem.
        /// </summary>
        List<ChapterMerge> _MergeList = new List<ChapterMerge>();//试卷合并列表
        /// <summary>
        /// 数据绑定
        /// </summary>
        /// <param name="parNode"></param>
        /// <param name="list"></param>
        /// <param name="nodeId"></param>
        private void BindItem(TreeNode parNode, List<ChapterMerge> list, string nodeId)
        {
            TreeNode tn;
            // Adds the children whose ParentID equals nodeId in SortNo order, then recurses with
            // each child's ID.
            var parNodes = list.FindAll(t => t.ParentID == nodeId).OrderBy(t => t.SortNo);//筛选
            foreach (var dr in parNodes)
            {
                tn = new TreeNode();
                // The node name holds the item ID. ValidateAndGetPaperInfo stores it as MergeID,
                // and GetServerQuestions uses it to fetch existing questions.
                tn.Name = dr.ID.ToString();
                tn.Text = dr.Name;
                parNode.Nodes.Add(tn);
                BindItem(tn, list, dr.ID);
            }
        }



        #region 单选 树形控件
        public static void TreeViewSingleSelectedAndChecked(TreeView tv, TreeViewEventArgs e)
        {
            // Acts only when a mouse click checks a node. That node becomes selected, which
            // ValidateMerge requires, and every other node is unchecked.
            if (e.Action == TreeViewAction.ByMouse && e.Node.Checked)
            {
                tv.SelectedNode = e.Node;
                CancelCheckedExceptOne(tv.Nodes, e.Node);
            }
        }
        private static void CancelCheckedExceptOne(TreeNodeCollection tnc, TreeNode tn)
        {
            foreach (TreeNode item in tnc)
            {
                if (item != tn)
                {
                    // Changing Checked in code raises AfterCheck again with a non-mouse action,
                    // and the ByMouse test ignores it, so the unchecking does not recurse.
                    item.Checked = false;
                }
                if (item.Nodes.Count > 0)
                {
                    CancelCheckedExceptOne(item.Nodes, tn);
                }
            }
        }
        private void treeView1_AfterCheck(object sender, TreeViewEventArgs e)
        {
            // Keeps exactly one checked node so only one merge target can be chosen.
            TreeViewSingleSelectedAndChecked(this.treeView1, e);
        }
        #endregion

        #endregion

    }
}
