using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using QuaveDex.Business;
using QuaveDex.Core;
using QuaveDex.Entity;
using QuaveDex.Entity.Enum;
using QuaveDex.Entity.ThreadEventArgs;
using QuaveDex.Services;
using QuaveDex.Utilities;
using System.Text.RegularExpressions;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace QuaveDex
{
    public partial class FrMain : Form
    {
        #region 启动时初始化数据

        /// <summary>
        /// 初始化
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void frMain_Shown(object sender, EventArgs e)
        {
            //最大化窗体
            SetMax();
            if (!string.IsNullOrEmpty(UserInfoInstance.Instance.UserName))
            {
                lnkLogin.Text = "注销";
            }

            //初始化上传菜单
            InitTopTab();
            //初始化试卷年份
            txtPaperYear.Text = DateTime.Now.Year.ToString();
            //初始化学习须知
            QuaveDex.Business.Action<string, WebBrowser> func = GoToHttp;
            func.BeginInvoke(AppConfig.UploadExplainUrl, wbUploadExplain, null, null);
        }

        private void frMain_Load(object sender, EventArgs e)
        {
            // 设置控件初始位置
            pnBottomPaperInfo.Visible = true;
            pnChapterNotice.Visible = false;
            cmbPaperType.SelectedIndex = 0;
            this.lnkLblPrivateExplain.Visible = false;
            this.PnWebBrowser.Visible = false;
            this.pbBar.Visible = false;

            this.pnCPUpload.Visible = false;
            this.gbPrivateExamInfo.Visible = false;
            this.lblInfo.Text = "";

            this.checkBox1.Visible = false;
            this.treeView1.Visible = false;

            HidenTabCPUpload();
            this.lblFocus.Text = "";
            this.lblFocus.Focus();

            SetMaxFormImage();
        }

        /// <summary>
        /// 初始化公开考试
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void InitPublicExam(object sender, PublicExamEventArgs e)
        {
            _publicExamInfo = e.ExamInfo;

            this.BeginInvoke(new QuaveDex.Business.Action(() => {
                this.BindListBox(Properties.Settings.Default.PreExam, Properties.Settings.Default.PreSubject);
            }));
        }

        /// <summary>
        /// 初始化试卷类型
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void InitPublicItems(object sender, PublicItemsEventArgs e)
        {
            _publicExamInfo.Items = e.PublicItems;
        }

        /// <summary>
        /// 初始化合作上传考试
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void InitCPExam(object sender, CPExamEventArgs e)
        {
            if (e.CPExamInfo != null)
            {
                _cpExamInfo = e.CPExamInfo;

                if (UserInfoInstance.Instance.isVIP)
                {               
                    this.BeginInvoke(new QuaveDex.Business.Action(() => {
                        this.ShowTabCPUpload();
                        this.lblTab_Click(this.lblTabCPUpload, null);
                        this.lblTabCPUpload_Click(null, null);
                    }));                                       
                }
            }
        }

        /// <summary>
        /// 初始化私有考试
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void InitPrivateExam(object sender, PrivateExamEventArgs e)
        {
            if (!e.IsSucess)
            {
                return;
            }
            if (e.PrivateExams != null)
            {
                _privateExamList = e.PrivateExams.Exams;
                _privateSubjectList = e.PrivateExams.Subjects;
            }
            //本地读取到的考试列表为空，说明是第一次安装或之前删除过则创建默认数据
            if (_privateExamList.Count < 1)
            {
                _privateExamList.Add("我的考试");
                _privateSubjectList.Clear();
                _privateSubjectList.Add(new PrivateSubject { ExamName = "我的考试", Name = "我的科目" });
            }
            this.BeginInvoke(new QuaveDex.Business.Action(() =>
            {
                BindComBoxDataSource<IList<string>>(cmbExam, _privateExamList, "", "");

                //默认考试与之对应的科目
                cmbExam_SelectedIndexChanged(null, null);
            }));
        }

        /// <summary>
        /// 还原用户上次选择的考试科目
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void RestoreUserSelected(object sender, UserSelectedItemsEventArgs e)
        {
            if (e.SelectedInfo == null)
            {
                return;
            }
            this.BeginInvoke(new QuaveDex.Business.Action(() =>
            {
                _listBoxHistory.NormalSelectExamID = e.SelectedInfo.SelectedExam;
                _listBoxHistory.NormalSelectSubjectID = e.SelectedInfo.SelectedSubject;
                _listBoxHistory.CPSelectExamID = e.SelectedInfo.SelectedCPExam;
                _listBoxHistory.CPSelectSubjectID = e.SelectedInfo.SelectedCPSubject;
                this.chkPrivate.Checked = e.SelectedInfo.IsCustomChecked;
                if (!string.IsNullOrEmpty(e.SelectedInfo.CustomExam))
                {
                    RebindCustomComBox(e.SelectedInfo.CustomExam, e.SelectedInfo.CustomSubject);
                }
                switch (e.SelectedInfo.OnUploadType)
                {
                    case UploadType.Private:
                        this.lblTab_Click(this.lblTabPrivte, null);
                        this.lblTabPrivte_Click(null, null);
                        break;
                    case UploadType.Partner:
                        this.lblTab_Click(this.lblTabCPUpload, null);
                        this.lblTabCPUpload_Click(null, null);
                        break;
                    case UploadType.Normal:
                        this.lblTab_Click(this.lblTabPulic, null);
                        this.lblTabPulic_Click(null, null);
                        break;
                }
            }));
        }

        /// <summary>
        /// 检查新版本软件
        /// </summary>
        /// <param name="hasNewVersion"></param>
        /// <param name="serverProject"></param>
        public void CheckUpdateFinshed(bool hasNewVersion, ServerProject serverProject)
        {
            if (hasNewVersion)
            {
                DialogResult result = MsgBoxHelper.ShowYesNoBox("发现新版本，是否更新？", "提示", MessageBoxIcon.Asterisk);
                if (result == DialogResult.Yes)
                {
                    UpdateThreadPara para = new UpdateThreadPara()
                    {
                        IsNeedConfrim = false,
                        ServerProject = serverProject
                    };
                    UpdateThread thread = new UpdateThread();
                    thread.Start(para);
                }
            }
        }

        #endregion
        private void lblUploadFile_Click(object sender, EventArgs e)
        {
            _sensitiveWord = PaperUploadService.QuestionSensWords(UserInfoInstance.Instance.UserID);

            SelectUploadFile();
        }

        /// <summary>
        /// 选择试卷
        /// </summary>
        private void SelectUploadFile()
        {
            string filename = string.Empty;
            string wordExtension = ".doc,.docx";
            string fileFormat = string.Empty;
            string fileCategory = string.Empty;

            OpenFileDialog ofd = new OpenFileDialog();
            //设置过滤器
            ofd.Filter = Properties.InfoResource.SELECT_FILE_FILTER;
            ofd.Title = Properties.InfoResource.SELECT_FILE_TIP;
            if (ofd.ShowDialog() == DialogResult.OK)
            {
                this.txtInfo.Text = "";
                filename = ofd.FileName;
                string fileNameNoExten = Path.GetFileNameWithoutExtension(filename);
                string ext = Path.GetExtension(filename).ToLower();
                if (Array.IndexOf(wordExtension.Split(','), ext) == -1)
                {
                    MsgBoxHelper.ShowOkBox(Properties.InfoResource.FILE_FORMAT_ERROR, "提示", MessageBoxIcon.Error);
                    return;
                }

                if (wordExtension.IndexOf(ext) != -1)
                {
                    _uploadPaperType = UploadPaperType.Word;
                }
                else
                {
                    _uploadPaperType = UploadPaperType.Excel;
                }
                if (fileNameNoExten.Length > 50)
                {
                    MsgBoxHelper.ShowOkBox(Properties.InfoResource.FILE_OVER_NAME, "提示", MessageBoxIcon.Error);
                    return;
                }

                FileInfo chkFInfo = new FileInfo(filename);
                double fileSize = chkFInfo.Length / 1024.0 / 1024;
                if (fileSize > 10)
                {
                    MsgBoxHelper.ShowOkBox(Properties.InfoResource.FILE_OVER_SIZE, "提示", MessageBoxIcon.Error);
                    return;
                }

                this.pbBar.Value = 0;
                this.lblInfo.Text = "";

                this.txtUploadFileName.Text = filename;

                this._paperHasError = false;

                //试卷名称
                this.txtPaperName.Text = Path.GetFileNameWithoutExtension(filename);
            }
        }

        private void lblUpload_Click(object sender, EventArgs e)
        {
            UploadPaper();
        }

        /// <summary>
        /// 上传试卷
        /// </summary>
        private void UploadPaper()
        {
            if (!CheckBeforeUpload())
            {
                return;
            }

            _currentPaperInfo = CreateOnePaper();

            if (!ValidateAndGetPaperInfo(_currentPaperInfo))
            {
                return;
            }
            if (!this.ValidateMerge())
            {
                return;
            }

            if (this.checkBox1.Checked)
            {
                string name1 = txtPaperName.Text.Trim();
                name1 = name1.Replace(" ", "");
                name1 = Regex.Replace(name1, "(（[1-9][0-9]{3}）)", "").Trim();
                name1 = Regex.Replace(name1, "(\\([1-9][0-9]{3}\\))", "").Trim();

                string name2 = treeView1.SelectedNode.Text.Trim();
                name2 = name2.Replace(" ", "");
                name2 = Regex.Replace(name2, "(（[1-9][0-9]{3}）)", "").Trim();
                name2 = Regex.Replace(name2, "(\\([1-9][0-9]{3}\\))", "").Trim();
                if (name1 != name2)
                {
                    MsgBoxHelper.ShowOkBox("合并上传的试卷名称 不一致，请仔细核对！！！", "提示", MessageBoxIcon.Error);
                    return;
                }
            }


            _handStep = HandStep.Step1;
            CtrlControlInUpload(false);
            InitProgress(100, 0, _pbStep1Info, 0);
            _paperHasError = false;
            this.txtInfo.Text = "";
            StartUpload();
        }

        /// <summary>
        /// 开始上传文件
        /// </summary>
        private void StartUpload()
        {
            string filename = this.txtUploadFileName.Text;
            FileInfo fInfo = new FileInfo(filename);
            if (!fInfo.Exists)
            {
                MsgBoxHelper.ShowOkBox("未能读取到文件，请检查文件路径是否正确。", "提示", MessageBoxIcon.Asterisk);
                return;
            }
            StartPaperParseThread(filename);
        }

        /// <summary>
        /// 验证页面输入的所有信息并获得实体类实例数据
        /// </summary>
        /// <param name="paper"></param>
        /// <returns></returns>
        private bool ValidateAndGetPaperInfo(Paper paper)
        {
            //考试
            string examName = string.Empty;
            //科目名称
            string subjectName = string.Empty;
            //试卷类型
            string category = string.Empty;

            if (this._currentPaperType == PaperType.Private && chkPrivate.Checked)
            {
                examName = this.cmbExam.Text;
                subjectName = this.cmbSubject.Text;

                if (ValidateExamAndSubjectIsExists(examName, subjectName))
                {
                    chkPrivate.Checked = false;
                    this.listBoxExam.Text = examName;
                    this.listBoxSubject.ClearSelected();
                    chkPrivate_Click(chkPrivate, null);

                    MsgBoxHelper.ShowOkBox(string.Format("你填写的考试名称“{0}”已存在，\n请选择考试科目！", examName), "提示", MessageBoxIcon.Asterisk);
                    return false;
                }

                if (string.IsNullOrEmpty(examName))
                {
                    MsgBoxHelper.ShowOkBox(Properties.InfoResource.FILL_EXAM_NAME, "提示", MessageBoxIcon.Error);
                    this.cmbExam.Focus();
                    return false;
                }
                if (examName.Length > 50) //考试名称  科目名称最长50
                {
                    MsgBoxHelper.ShowOkBox(Properties.InfoResource.EXAM_NAME_TOO_LONG, "提示", MessageBoxIcon.Error);
                    this.cmbExam.Focus();
                    return false;
                }
                if (string.IsNullOrEmpty(subjectName))
                {
                    MsgBoxHelper.ShowOkBox(Properties.InfoResource.FILL_SUBJECT_NAME, "提示", MessageBoxIcon.Error);
                    this.cmbSubject.Focus();
                    return false;
                }

                if (subjectName.Length > 50)
                {
                    MsgBoxHelper.ShowOkBox(Properties.InfoResource.SUBJECT_NAME_TOO_LONG, "提示", MessageBoxIcon.Error);
                    this.cmbSubject.Focus();
                    return false;
                }
                paper.ExamID = examName;
                paper.SubjectID = subjectName;
            }
            else
            {
                examName = listBoxExam.Text;
                if (string.IsNullOrEmpty(examName))
                {
                    MsgBoxHelper.ShowOkBox("请选择所属考试！", "提示", MessageBoxIcon.Error);
                    return false;
                }
                paper.ExamID = examName;
                paper.TrueExamID = listBoxExam.SelectedValue.ToString();

                subjectName = listBoxSubject.Text;
                if (string.IsNullOrEmpty(subjectName))
                {
                    MsgBoxHelper.ShowOkBox("请选择所属科目！", "提示", MessageBoxIcon.Error);
                    return false;
                }
                paper.SubjectID = subjectName;
                paper.TrueSubjectID = listBoxSubject.SelectedValue.ToString();
            }

            category = cmbPaperType.Text;
            if (string.IsNullOrEmpty(Convert.ToString(cmbPaperType.SelectedValue)) || cmbPaperType.SelectedValue.ToString() == "0")
            {
                MsgBoxHelper.ShowOkBox("请选择试卷类别！", "提示", MessageBoxIcon.Error);
                return false;
            }

            paper.Category = category;

            if (paper.Category.IndexOf("章节")>-1 || paper.Category.ToLower().IndexOf("vip")>-1)
            {
                paper.TypeID = "paper_zjlx";
            }
            else
            {
                paper.TypeID = "paper_mnst";
            }
            paper.ItemID = this.cmbPaperType.SelectedValue.ToString();
            paper.ItemName = this.cmbPaperType.Text;
            //绑定试卷合并
            paper.IsMerge = checkBox1.Checked ? 1 : 0;



            string MergeId = string.Empty;
            if (treeView1.SelectedNode != null)
            {
                if (!string.IsNullOrEmpty(treeView1.SelectedNode.Name))
                {
                    MergeId = treeView1.SelectedNode.Name;
                }
            }
            paper.MergeID = MergeId;

            _paperCategory = GetPaperCategory(paper.TypeID);

            bool validateYearScore = IsNeedValidate(_paperCategory);

            string paperName = this.txtPaperName.Text.Trim();
            if (paperName.Length > 46)
            {
                MsgBoxHelper.ShowOkBox("试卷名称不能超过46字符！", "提示", MessageBoxIcon.Error);
                txtPaperName.Focus();
                return false;
            }
            if (string.IsNullOrEmpty(paperName))
            {
                MsgBoxHelper.ShowOkBox("试卷名称不能为空！", "提示", MessageBoxIcon.Error);
                txtPaperName.Focus();
                return false;
            }
            paper.PaperName = paperName;

            string paperYear = txtPaperYear.Text.Trim();
            string passingScore = txtPassingScore.Text.Trim();
            string score = txtScore.Text.Trim();
            string examTime = txtExamTime.Text.Trim();

            System.Text.RegularExpressions.Regex regex = null;
            System.Text.RegularExpressions.Match match = null;

            if (!validateYearScore)
            {
                paper.PaperYear = GetPaperYear(paperYear, false);
                return true;
            }

            if (string.IsNullOrEmpty(paperYear))
            {
                MsgBoxHelper.ShowOkBox(Properties.InfoResource.PAPER_YEAR_EMPTY, "提示", MessageBoxIcon.Error);
                txtPaperYear.Focus();
                return false;
            }
            paper.PaperYear = GetPaperYear(paperYear, true);
            if (paper.PaperYear == 0)
            {
                return false;
            }

            if (string.IsNullOrEmpty(score))
            {
                MsgBoxHelper.ShowOkBox(Properties.InfoResource.PAPER_SCORE_EMPTY, "提示", MessageBoxIcon.Error);
                txtScore.Focus();
                return false;
            }
            regex = new System.Text.RegularExpressions.Regex(@"^\d+(\.\d+)?$", System.Text.RegularExpressions.RegexOptions.Compiled);
            match = regex.Match(score);
            if (match.Success)
            {
                paper.TotalScore = double.Parse(match.Value);
            }
            else
            {
                MsgBoxHelper.ShowOkBox(Properties.InfoResource.PAPER_SCORE_FORMTER_ERROR, "提示", MessageBoxIcon.Error);
                txtScore.Focus();
                return false;
            }

            if (string.IsNullOrEmpty(passingScore))
            {
                MsgBoxHelper.ShowOkBox(Properties.InfoResource.PAPER_PASS_SCORE_EMPTY, "提示", MessageBoxIcon.Error);
                txtPassingScore.Focus();
                return false;
            }
            regex = new System.Text.RegularExpressions.Regex(@"^\d+(\.\d+)?$", System.Text.RegularExpressions.RegexOptions.Compiled);
            match = regex.Match(passingScore);
            if (match.Success)
            {
                paper.PassScore = double.Parse(match.Value);
            }
            else
            {
                MsgBoxHelper.ShowOkBox(Properties.InfoResource.PAPER_PASS_SCORE_FORMTER_ERROR, "提示", MessageBoxIcon.Error);
                txtPassingScore.Focus();
                return false;
            }
            if (paper.PassScore > paper.TotalScore)
            {
                MessageBox.Show(Properties.InfoResource.PAPER_PASS_SCORE_GREATER_THAN_PAPER_SCORE_ERROR, "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                txtPassingScore.Focus();
                return false;
            }

            if (string.IsNullOrEmpty(examTime))
            {
                MsgBoxHelper.ShowOkBox(Properties.InfoResource.PAPER_TIME_EMPTY, "提示", MessageBoxIcon.Error);
                txtExamTime.Focus();
                return false;
            }
            regex = new System.Text.RegularExpressions.Regex(@"^[1-9]([0-9]{1,2})?$", System.Text.RegularExpressions.RegexOptions.Compiled);
            match = regex.Match(examTime);
            if (match.Success)
            {
                paper.ExamTime = int.Parse(match.Value);
            }
            else
            {
                MsgBoxHelper.ShowOkBox(Properties.InfoResource.PAPER_TIME_FORMTER_ERROR, "提示", MessageBoxIcon.Error);
                txtExamTime.Focus();
                return false;
            }
            return true;
        }

        private bool ValidateMerge()
        {
            if (_uploadType != UploadType.Private)
            {
                TreeNode SelectedNode = treeView1.SelectedNode;
                if (this.checkBox1.Checked)
                {
                    if (SelectedNode == null)
                    {
                        MsgBoxHelper.ShowOkBox("请选择要合并的试卷", "提示", MessageBoxIcon.Error);
                        return false;
                    }
                    if (SelectedNode.Name == "root")
                    {
                        MsgBoxHelper.ShowOkBox("不能选择全部，只能选择具体的试卷", "提示", MessageBoxIcon.Error);
                        return false;
                    }
                    if (SelectedNode.Nodes.Count > 0)
                    {
                        MsgBoxHelper.ShowOkBox("不能选择分级，只能选择具体的试卷", "提示", MessageBoxIcon.Error);
                        return false;
                    }

                    if (!SelectedNode.Checked)
                    {
                        MsgBoxHelper.ShowOkBox("请勾选要合并的试卷", "提示", MessageBoxIcon.Error);
                        return false;
                    }
                }
                if ((SelectedNode != null))
                {
                    if (SelectedNode.Checked && !this.checkBox1.Checked)
                    {
                        MsgBoxHelper.ShowOkBox("请勾选“合并上传”", "提示", MessageBoxIcon.Error);
                        return false;
                    }
                }
            }

            return true;
        }



        /// <summary>
        /// 验证试卷年份是否有效
        /// </summary>
        /// <param name="paperYear"></param>
        /// <returns></returns>
        private int GetPaperYear(string paperYear, bool showMsg)
        {
            System.Text.RegularExpressions.Regex regex = new System.Text.RegularExpressions.Regex(@"^[1-9][0-9]{3}$", System.Text.RegularExpressions.RegexOptions.Compiled);
            System.Text.RegularExpressions.Match match = regex.Match(paperYear);
            if (match.Success)
            {
                return int.Parse(match.Value);
            }
            else
            {
                if (showMsg)
                {
                    MsgBoxHelper.ShowOkBox(Properties.InfoResource.PAPER_YEAR_FORMTER_ERROR, "提示", MessageBoxIcon.Error);
                    txtPaperYear.Focus();
                }
                return 0;
            }
        }

        /// <summary>
        /// 创建试卷实体类
        /// </summary>
        /// <returns></returns>
        public Paper CreateOnePaper()
        {
            return new Paper()
            {
                ExamID = "",
                SubjectID = "",

                PaperPrice = 0m,
                IsVerify = 0,
                VerifyUser = "",
                VerifyTime = DateTime.Now,
                VerifyResult = "",
                PaperGrade = 0,
                TypeID = "",
                PaperYear = 0,
                PaperSize = 0,
                PassScore = 0,
                PaperDesc = "",
                Recommended = "",
                PublishTime = DateTime.Now,
                AddBy = "",
                AddDate = DateTime.Now,
                UpdateBy = "",
                UpdateDate = DateTime.Now,
                UploadType = _uploadType
            };
        }

        /// <summary>
        /// 试卷类型是否需要有效性检查
        /// </summary>
        /// <param name="paperCategory"></param>
        /// <returns></returns>
        private bool IsNeedValidate(PaperCategory paperCategory)
        {
            bool validateYearScore = false;
            switch (paperCategory)
            {
                case PaperCategory.StudiesManagement:
                    validateYearScore = true;
                    break;
                case PaperCategory.SimulationQuestions:
                    validateYearScore = true;
                    break;
                case PaperCategory.Exercise:
                    validateYearScore = true;
                    break;
                case PaperCategory.ChapterExercises:
                    validateYearScore = false;
                    break;
            }
            return validateYearScore;
        }

        /// <summary>
        /// 根据类别ids编号获取试卷类别
        /// </summary>
        /// <param name="typeID"></param>
        /// <returns></returns>
        private PaperCategory GetPaperCategory(string typeID)
        {
            PaperCategory paperCategory = PaperCategory.Null;

            switch (typeID)
            {
                case "lnzt":  //历年真题
                case "paper_lnzt":  //历年真题
                    paperCategory = PaperCategory.StudiesManagement;
                    break;
                case "mnst":   //模拟试题
                case "paper_mnst":   //模拟试题
                    paperCategory = PaperCategory.SimulationQuestions;
                    break;
                case "kmlx": //考前练习
                case "paper_kmlx": //考前练习
                    paperCategory = PaperCategory.Exercise;
                    break;
                case "zjlx":  //章节练习 
                case "paper_zjlx":  //章节练习 
                    paperCategory = PaperCategory.ChapterExercises;
                    break;
            }
            return paperCategory;
        }

        /// <summary>
        /// 从文档中解析试题
        /// </summary>
        /// <param name="uploadFilename"></param>
        private void StartPaperParseThread(string uploadFilename)
        {
            if (_uploadPaperType == UploadPaperType.Word)
            {
                UpdateProcess(10, Properties.InfoResource.READ_WORD);
            }
            if (_uploadPaperType == UploadPaperType.Excel)
            {
                UpdateProcess(10, Properties.InfoResource.READ_EXCEL);
            }


            //解决敏感词检测步骤太久的问题
            GlobalData.ClearSensWord();
            var sensitiveWordAll = _sensitiveWord.Split('|');

            foreach (var var in sensitiveWordAll)
            {
                if (!string.IsNullOrEmpty(var))
                {
                    GlobalData.AddSensWord(var);
                }
            }

            var SeverQuestionList = GetServerQuestions();
            PaperParsePara para = new PaperParsePara()
            {
                FileFullName = uploadFilename,
                IsCheckQuestionNo = chkQuestionNo.Checked,
                PaperType = this._currentPaperType,
                Paper = this._currentPaperInfo,
                PaperCategory = this._paperCategory,
                UploadPaperType = this._uploadPaperType,
                ServerQuestionList = SeverQuestionList,

            };
            PaperParseThread thread = new PaperParseThread();
            thread.PassScore = this._currentPaperInfo.PassScore;
            thread.UploadNotice = this.lblUploadNotice.Text.Trim();
            thread.OnOutInfo += new EventHandler<OutInfoEventArgs>(paperParseThread_OnOutInfo);
            thread.OnPaperQuestionAnalysisFinshed += new QuaveDex.Business.Action<int, string>(this.BeginUpdateProcess);
            thread.OnSaveExcelFinshed += new QuaveDex.Business.Action<int, string>(this.BeginUpdateProcess);

            thread.OnAllFinshed += new EventHandler<PaperParseAllFinshEventArgs>(PaperParseFinshed);
            thread.OnError += new EventHandler<OnErrorEventArgs>(paperAnalysisError);
            thread.Start(para);
        }

        /// <summary>
        /// 解析试卷输出信息
        /// </summary>
        /// <param name="msg"></param>
        private void paperParseThread_OnOutInfo(object sender, OutInfoEventArgs e)
        {
            this.BeginOutPutInfo(e.Msg, e.ErrorReason, e.IsFinsh);
        }

        private void paperAnalysisError(object sender, OnErrorEventArgs e)
        {
            this.BeginOutPutInfo(e.Msg, e.ErrorReason, false);
            _paperHasError = true;
        }

        /// <summary>
        /// 显示登录窗口
        /// </summary>
        private void UserLogin()
        {
            frLogin loginTip = new frLogin(this);
            loginTip.ShowDialog();

            //每次出现登录窗口后重绘标题栏，修正标题栏显示的用户名
            using (var gh = this.pnTitle.CreateGraphics())
            {
                PaintEventArgs e1 = new PaintEventArgs(gh, this.pnTitle.ClientRectangle);
                pnTitle_Paint(pnTitle, e1);
            }
        }

        /// <summary>
        /// 上传试卷前的首次验证
        /// </summary>
        /// <returns></returns>
        private bool CheckBeforeUpload()
        {
            string filename = this.txtUploadFileName.Text;
            if (string.IsNullOrEmpty(filename))
            {
                MsgBoxHelper.ShowOkBox(Properties.InfoResource.NONE_SELECTED_FILE, "提示", MessageBoxIcon.Asterisk);
                return false;
            }
            if (string.IsNullOrEmpty(UserInfoInstance.Instance.Base64Name))
            {
                UserLogin();
                CheckUserHasLogin();

            }
            if (string.IsNullOrEmpty(UserInfoInstance.Instance.Base64Name))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// 试卷分析结束，如果需要联网验证则进行联网验证后上传到服务器，否者直接上传到服务器
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PaperParseFinshed(object sender, PaperParseAllFinshEventArgs e)
        {
            if (e.IsCancelUpload)
            {
                this.BeginInvoke(new QuaveDex.Business.Action(() =>
                {
                    CtrlControlInUpload(true);
                    ClearProgressValueAndUpdateInfo(e.Msg);
                }));
                return;
            }
            else
            {
                //判断是否存在错误问题
                if (CheckPaperHasError(e.PaperType))
                {
                    return;
                }
                //验证是否上传过该文件
                if (!CheckHasUploadSamePaper(e.Paper.SubjectID, e.Paper.ItemID, e.Paper.PaperName.Trim()))
                {
                    return;
                }
                _handStep = HandStep.Step2;
                this.BeginInvoke(new QuaveDex.Business.Action(() =>
                {
                    this.InitProgress(int.MaxValue, 0, " 正在上传。", 0);
                }));


                JObject obj = new JObject();
                obj.Add("Base64Name", UserInfoInstance.Instance.UserID);
                obj.Add("IsPrivate", e.PaperType == PaperType.Private);
                obj.Add("IsImagePaper", e.IsImagePaper);
                obj.Add("TypeID", e.Paper.TypeID);
                obj.Add("ItemName", e.Paper.ItemName);
                obj.Add("ItemID", e.Paper.ItemID);
                obj.Add("ExamID", e.Paper.ExamID);
                obj.Add("TrueExamID", e.Paper.TrueExamID);
                obj.Add("SubjectID", e.Paper.SubjectID);
                obj.Add("TrueSubjectID", e.Paper.TrueSubjectID);
                obj.Add("UploadSource", e.Paper.UploadType == UploadType.Partner ? 1 : 0);
                obj.Add("LevelName", e.Paper.LevelName);
                obj.Add("LevelSort", e.Paper.LevelSort);
                obj.Add("SortNo", e.Paper.SortNo);
                obj.Add("IsMerge", e.Paper.IsMerge);
                obj.Add("MergeID", e.Paper.MergeID);
                string args = JsonConvert.SerializeObject(obj);




                string url = PaperUploadService.GetUploadUrl();
                StartUploadThread(e.PaperType, e.UploadFileName, url,  args);
            }
        }

        /// <summary>
        /// 是否存在试题错误
        /// </summary>
        private bool CheckPaperHasError(PaperType paperType)
        {
            if (_paperHasError)
            {
                string msg = "您选择要上传的文档存在错误，请修改错误后，再上传！";
                this.BeginInvoke(new QuaveDex.Business.Action(() =>
                {
                    this.pbBar.Value = pbBar.Minimum;
                    this.lblInfo.Text = msg;
                    this.CtrlControlInUpload(true);
                }));
                MsgBoxHelper.ShowOkBox(msg, "提示", MessageBoxIcon.Asterisk);
                return true;
            }
            return false;
        }

        /// <summary>
        /// 清空进度条
        /// </summary>
        /// <param name="msg"></param>
        private void ClearProgressValueAndUpdateInfo(string msg)
        {
            pbBar.Value = pbBar.Minimum;
            if (!string.IsNullOrEmpty(msg))
            {
                OutPutInfo(msg);
            }
            lblInfo.Text = msg;
        }



        /// <summary>
        /// 上传前的验证
        /// </summary>
        /// <param name="subjectid"></param>
        /// <param name="itemid"></param>
        /// <param name="paperName"></param>
        /// <returns></returns>
        private bool CheckHasUploadSamePaper(string subjectid, string itemid, string paperName)
        {
            if (string.IsNullOrEmpty(paperName))
            {
                return true;
            }

            string result = PaperUploadService.CheckChapterNew(UserInfoInstance.Instance.UserID, subjectid, itemid, paperName);
            var resp = JsonConvert.DeserializeObject<ServiceResult>(result);
            if (resp.StatusCode == 200)
            {
                bool IsRepeat = resp.Data["IsRepeat"].ToObject<bool>();
                if (IsRepeat)
                {
                    string msg = string.Format("您之前已经上传考试名称为 {0} 的试题文件，是否继续上传！", paperName);
                    DialogResult result1 = MsgBoxHelper.ShowYesNoBox(msg, "提示", MessageBoxIcon.Warning);
                    if (result1 == DialogResult.No)
                    {
                        this.BeginInvoke(new QuaveDex.Business.Action(() => {
                            CtrlControlInUpload(true);
                            ClearProgressValueAndUpdateInfo("用户取消上传！");
                        }));
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// 从线程开始上传试题
        /// </summary>
        /// <param name="paperType"></param>
        /// <param name="uploadFullName"></param>
        /// <param name="url"></param>
        /// <param name="args"></param>
        private void StartUploadThread(PaperType paperType, string uploadFullName, string url, string args)
        {
            UploadThreadPara para = new UploadThreadPara()
            {
                PaperType = paperType,
                UploadFullName = uploadFullName,
                Url = url,
                Args = args,
            };
            UploadThread thread = new UploadThread();
            thread.OnOutInfo += new QuaveDex.Business.Action<string, string, bool>(this.BeginOutPutInfo);
            thread.OnFinsh += new QuaveDex.Business.Action<PaperType, bool>(UploadFinsh);
            thread.OnUpdateProgress += new QuaveDex.Business.Action<int, string>(this.BeginUpdateProcess);
            thread.OnError += new EventHandler<UploadThreadOnErrorEventArgs>(UploadThread_OnError);

            thread.Start(para);
        }

        private void UploadThread_OnError(object sender, UploadThreadOnErrorEventArgs e)
        {
            this.BeginInvoke(new QuaveDex.Business.Action(() =>
            {
                string msg = e.Msg;
                OutPutInfo(msg, e.Exception.Message);
                pbBar.Value = pbBar.Minimum;
                this.lblInfo.Text = msg;
                CtrlControlInUpload(true);
            }));
        }

        /// <summary>
        /// 上传结束
        /// </summary>
        /// <param name="paperType"></param>
        /// <param name="isUploadSucess"></param>
        private void UploadFinsh(PaperType paperType, bool isUploadSucess)
        {
            string filename = GetUploadFileName(paperType);
            string msg = string.Empty;
            this.BeginInvoke(new QuaveDex.Business.Action(() =>
            {
                if (isUploadSucess)
                {
                    msg = string.Format("{0} 试卷上传成功！\r\n\r\n温馨提醒：您的试题预计需要“1个工作日”的审核时间（工作日周一至周五 9:00-18:00）", filename);
                    UpdateProcess(pbBar.Maximum, msg);
                    OutPutInfo(msg);
                }
                else
                {
                    msg = string.Format("{0} 试卷上传失败！", filename);
                    ClearProgressValueAndUpdateInfo(msg);
                }
                MsgBoxHelper.ShowOkBox(msg, "提示", MessageBoxIcon.Asterisk);
                if (isUploadSucess)
                {
                    if (paperType == PaperType.Public)
                    {
                        SaveExamAndSubject();
                    }
                    else
                    {
                        SavePrivateExam();
                    }
                }
                CtrlControlInUpload(true);
            }));
            try
            {
                IoUtils.DeleteFileInDirctory(AppConfig.TempPath);
            }
            catch (Exception ex)
            {
                Logger.Error("试卷文件删除错误。", ex);
            }
            return;
        }

        /// <summary>
        /// 上传成功后将私有考试存入本地
        /// </summary>
        private void SavePrivateExam()
        {
            string examName = cmbExam.Text;
            if (string.IsNullOrEmpty(examName))
            {
                return;
            }
            bool hasChange = false;
            if (!_privateExamList.Contains(examName))
            {
                hasChange = true;
                _privateExamList.Add(examName);
            }
            PrivateSubject curSub = new PrivateSubject { ExamName = examName, Name = cmbSubject.Text.Trim() };
            if (!string.IsNullOrEmpty(curSub.Name) && !_privateSubjectList.Contains(curSub))
            {
                hasChange = true;
                _privateSubjectList.Add(curSub);
            }
            if (!hasChange)
            {
                return;
            }

            var path1 = Path.GetDirectoryName(AppConfig.PrivateExamFullPath);
            IoUtils.CreateDirctory(path1);
            PrivateExamInfo info = new PrivateExamInfo() { Exams = _privateExamList, Subjects = _privateSubjectList };

            var json = Newtonsoft.Json.JsonConvert.SerializeObject(info);

            if (!File.Exists(AppConfig.PrivateExamFullPath))
            {
                using (StreamWriter sw = File.CreateText(AppConfig.PrivateExamFullPath))
                {
                    sw.Write(json);
                }
            }
            else
            {
                IoUtils.WriteConent(AppConfig.PrivateExamFullPath, false, json, Encoding.UTF8);
            }
            RebindCustomComBox(examName, curSub.Name);
        }

        /// <summary>
        /// 设置指定的考试科目
        /// </summary>
        /// <param name="selectExam"></param>
        /// <param name="selectSubject"></param>
        private void RebindCustomComBox(string selectExam, string selectSubject)
        {
            BindComBoxDataSource(cmbExam, _privateExamList, "", "");
            for (int i = 0; i < cmbExam.Items.Count; i++)
            {
                if ((string)cmbExam.Items[i] == selectExam)
                {
                    cmbExam.SelectedIndex = i;
                    cmbExam.Text = selectExam;
                    cmbExam_SelectedIndexChanged(null, null);
                    break;
                }
            }
            if (!string.IsNullOrEmpty(selectSubject))
            {
                for (int i = 0; i < cmbSubject.Items.Count; i++)
                {
                    PrivateSubject s = (PrivateSubject)cmbSubject.Items[i];
                    if (s.Name == selectSubject)
                    {
                        cmbSubject.SelectedIndex = i; cmbSubject.Text = s.Name;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// 保存用户选择的内容到本地
        /// </summary>
        private void SaveUserSeletedItems()
        {
            UserSelectedItems info = new UserSelectedItems()
            {
                CustomExam = cmbExam.Text,
                CustomSubject = cmbSubject.Text,
                IsCustomChecked = chkPrivate.Checked,
                OnUploadType = _uploadType,
                SelectedExam = _listBoxHistory.NormalSelectExamID,
                SelectedSubject = _listBoxHistory.NormalSelectSubjectID,
                SelectedCPExam = _listBoxHistory.CPSelectExamID,
                SelectedCPSubject = _listBoxHistory.CPSelectSubjectID
            };

            var json = Newtonsoft.Json.JsonConvert.SerializeObject(info);

            IoUtils.WriteConent(AppConfig.LatestExamFullPath, false, json, Encoding.UTF8);
        }

        /// <summary>
        /// 保存考试与科目的ID列表到本地
        /// </summary>
        private void SaveExamAndSubject()
        {
            object selectExamID = listBoxExam.SelectedValue;
            object slectSubjectID = listBoxSubject.SelectedValue;
            string preExamID = string.Empty;
            string preSubjectID = string.Empty;
            if (selectExamID != null)
            {
                preExamID = listBoxExam.SelectedValue.ToString();
            }
            if (slectSubjectID != null)
            {
                preSubjectID = listBoxSubject.SelectedValue.ToString();
            }

            if (!string.IsNullOrEmpty(preExamID) && Properties.Settings.Default.PreExam != preExamID)
            {
                Properties.Settings.Default.PreExam = preExamID;
                Properties.Settings.Default.Save();
            }
            if (!string.IsNullOrEmpty(preSubjectID) && Properties.Settings.Default.PreSubject != preSubjectID)
            {
                Properties.Settings.Default.PreSubject = preSubjectID;
                Properties.Settings.Default.Save();
            }
        }

        /// <summary>
        /// 获取服务器上所有试题
        /// </summary>
        /// <returns></returns>
        private List<Question> GetServerQuestions()
        {
            List<Question> ServerChapterQuestionList = new List<Question>();
            var selectedNode = this.treeView1.SelectedNode;
            if (selectedNode != null)
            {
                string url = PaperUploadService.GetQuestionMergeUrl(selectedNode.Name, UserInfoInstance.Instance.UserID);
                var result = HttpUtils.GetHttpResponse(url, "");
                var resp = JsonConvert.DeserializeObject<ServiceResult>(result);
                if (resp.StatusCode == 200)
                {
                    foreach (var item in resp.Data.Children())
                    {
                        Question questionItem = new Question();
                        questionItem.ID = item["ID"].ToString();
                        questionItem.PaperID = item["PaperID"].ToString();
                        questionItem.QuestionName = item["QuestionName"].ToString();
                        questionItem.SortNo = Convert.ToInt32(item["SortNo"]);
                        questionItem.IsMaterinal = Convert.ToInt32(item["IsMaterinal"]);
                        questionItem.QuestionScore = Convert.ToDouble(item["QuestionScore"].ToString());
                        questionItem.ParentID = Convert.ToInt32(item["ParentID"].ToString());
                        questionItem.TypeID = item["TypeID"].ToString();
                        questionItem.QuestionDesc = item["QuestionDesc"].ToString();
                        questionItem.Answer = item["Answer"].ToString();
                        questionItem.AddBy = item["AddBy"].ToString();
                        questionItem.QuestionNo = Convert.ToInt32(item["QuestionNo"].ToString());
                        questionItem.QuestionLevel = Convert.ToInt32(item["QuestionLevel"].ToString());
                        questionItem.QuestionType = Convert.ToInt32(item["QuestionType"].ToString());
                        questionItem.HeadingID = item["HeadingID"].ToString();
                        questionItem.QuestionOption = "";
                        var optionItemStr = item["Options"];
                        if (optionItemStr != null)
                        {
                            var OptionStr = string.Empty;
                            foreach (var optionItem in optionItemStr.Children())
                            {

                                OptionStr += optionItem["OptionName"].ToString();
                            }

                            questionItem.QuestionOption = OptionStr;
                        }

                        ServerChapterQuestionList.Add(questionItem);
                    }
                }
            }
            return ServerChapterQuestionList;
        }

        #region Windows 窗体设计器生成的代码

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrMain));
            this.txtUploadFileName = new System.Windows.Forms.TextBox();
            this.lblUploadNotice = new System.Windows.Forms.Label();
            this.txtInfo = new System.Windows.Forms.TextBox();
            this.gbTemplateDown = new System.Windows.Forms.GroupBox();
            this.lnkTemplate = new System.Windows.Forms.LinkLabel();
            this.lnkTemplate1 = new System.Windows.Forms.LinkLabel();
            this.label2 = new System.Windows.Forms.Label();
            this.wbUploadExplain = new System.Windows.Forms.WebBrowser();
            this.pbBar = new System.Windows.Forms.ProgressBar();
            this.PnWebBrowser = new System.Windows.Forms.Panel();
            this.pnTitle = new System.Windows.Forms.Panel();
            this.lnkLogin = new System.Windows.Forms.LinkLabel();
            this.lnkAbout = new System.Windows.Forms.LinkLabel();
            this.lblMinForm = new System.Windows.Forms.Label();
            this.lblMaxForm = new System.Windows.Forms.Label();
            this.lblClose = new System.Windows.Forms.Label();
            this.lblClear = new System.Windows.Forms.Label();
            this.lblWordUpload = new System.Windows.Forms.Label();
            this.lblInfo = new System.Windows.Forms.Label();
            this.lblTabPulic = new System.Windows.Forms.Label();
            this.pnMain = new System.Windows.Forms.Panel();
            this.lblFocus = new System.Windows.Forms.LinkLabel();
            this.picLine = new System.Windows.Forms.PictureBox();
            this.pnUploadMain = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.treeView1 = new System.Windows.Forms.TreeView();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.txtSearchExam = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.listBoxExam = new System.Windows.Forms.ListBox();
            this.pnUpload = new System.Windows.Forms.Panel();
            this.lnkLblPrivateExplain = new System.Windows.Forms.LinkLabel();
            this.pnPaperInfo = new System.Windows.Forms.Panel();
            this.gbPrivateExamInfo = new System.Windows.Forms.GroupBox();
            this.lblPrompt = new System.Windows.Forms.Label();
            this.cmbSubject = new System.Windows.Forms.ComboBox();
            this.cmbExam = new System.Windows.Forms.ComboBox();
            this.chkPrivate = new System.Windows.Forms.CheckBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.pnExamInfo = new System.Windows.Forms.Panel();
            this.pnChapterNotice = new System.Windows.Forms.Panel();
            this.lblChapterNotice = new System.Windows.Forms.Label();
            this.pnBottomPaperInfo = new System.Windows.Forms.Panel();
            this.txtExamTime = new System.Windows.Forms.TextBox();
            this.txtPassingScore = new System.Windows.Forms.TextBox();
            this.txtScore = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.chkQuestionNo = new System.Windows.Forms.CheckBox();
            this.txtPaperName = new System.Windows.Forms.TextBox();
            this.cmbPaperType = new System.Windows.Forms.ComboBox();
            this.txtPaperYear = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.label3 = new System.Windows.Forms.Label();
            this.listBoxSubject = new System.Windows.Forms.ListBox();
            this.lblUpload = new System.Windows.Forms.Label();
            this.pnCPUpload = new System.Windows.Forms.Panel();
            this.label17 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.lbl466 = new System.Windows.Forms.Label();
            this.pnPublicInfo = new System.Windows.Forms.Panel();
            this.label15 = new System.Windows.Forms.Label();
            this.pnBottomInfo = new System.Windows.Forms.Panel();
            this.lblTabCPUpload = new System.Windows.Forms.Label();
            this.lblTabNotice = new System.Windows.Forms.Label();
            this.lblTabPrivte = new System.Windows.Forms.Label();
            this.gbTemplateDown.SuspendLayout();
            this.PnWebBrowser.SuspendLayout();
            this.pnTitle.SuspendLayout();
            this.pnMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picLine)).BeginInit();
            this.pnUploadMain.SuspendLayout();
            this.panel1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.pnUpload.SuspendLayout();
            this.pnPaperInfo.SuspendLayout();
            this.gbPrivateExamInfo.SuspendLayout();
            this.pnExamInfo.SuspendLayout();
            this.pnChapterNotice.SuspendLayout();
            this.pnBottomPaperInfo.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.pnCPUpload.SuspendLayout();
            this.pnPublicInfo.SuspendLayout();
            this.pnBottomInfo.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtUploadFileName
            // 
            this.txtUploadFileName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txtUploadFileName.BackColor = System.Drawing.Color.White;
            this.txtUploadFileName.Font = new System.Drawing.Font("微软雅黑", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtUploadFileName.Location = new System.Drawing.Point(82, 16);
            this.txtUploadFileName.Multiline = true;
            this.txtUploadFileName.Name = "txtUploadFileName";
            this.txtUploadFileName.ReadOnly = true;
            this.txtUploadFileName.Size = new System.Drawing.Size(521, 33);
            this.txtUploadFileName.TabIndex = 0;
            // 
            // lblUploadNotice
            // 
            this.lblUploadNotice.AutoSize = true;
            this.lblUploadNotice.Font = new System.Drawing.Font("微软雅黑", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblUploadNotice.Location = new System.Drawing.Point(3, 21);
            this.lblUploadNotice.Name = "lblUploadNotice";
            this.lblUploadNotice.Size = new System.Drawing.Size(79, 20);
            this.lblUploadNotice.TabIndex = 3;
            this.lblUploadNotice.Text = "公开上传：";
            // 
            // txtInfo
            // 
            this.txtInfo.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txtInfo.BackColor = System.Drawing.Color.White;
            this.txtInfo.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtInfo.Location = new System.Drawing.Point(19, 461);
            this.txtInfo.Margin = new System.Windows.Forms.Padding(0);
            this.txtInfo.Multiline = true;
            this.txtInfo.Name = "txtInfo";
            this.txtInfo.ReadOnly = true;
            this.txtInfo.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtInfo.Size = new System.Drawing.Size(1030, 250);
            this.txtInfo.TabIndex = 2;
            // 
            // gbTemplateDown
            // 
            this.gbTemplateDown.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.gbTemplateDown.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(243)))), ((int)(((byte)(249)))));
            this.gbTemplateDown.Controls.Add(this.lnkTemplate);
            this.gbTemplateDown.Controls.Add(this.lnkTemplate1);
            this.gbTemplateDown.Controls.Add(this.label2);
            this.gbTemplateDown.Font = new System.Drawing.Font("宋体", 2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.gbTemplateDown.Location = new System.Drawing.Point(868, 50);
            this.gbTemplateDown.Name = "gbTemplateDown";
            this.gbTemplateDown.Size = new System.Drawing.Size(169, 114);
            this.gbTemplateDown.TabIndex = 4;
            this.gbTemplateDown.TabStop = false;
            this.gbTemplateDown.UseCompatibleTextRendering = true;
            // 
            // lnkTemplate
            // 
            this.lnkTemplate.AutoSize = true;
            this.lnkTemplate.Font = new System.Drawing.Font("微软雅黑", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lnkTemplate.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lnkTemplate.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.lnkTemplate.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(46)))), ((int)(((byte)(151)))), ((int)(((byte)(200)))));
            this.lnkTemplate.Location = new System.Drawing.Point(32, 73);
            this.lnkTemplate.Name = "lnkTemplate";
            this.lnkTemplate.Size = new System.Drawing.Size(85, 20);
            this.lnkTemplate.TabIndex = 13;
            this.lnkTemplate.TabStop = true;
            this.lnkTemplate.Text = "word模板二";
            this.lnkTemplate.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.lnkTemplate.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkTemplate_LinkClicked);
            // 
            // lnkTemplate1
            // 
            this.lnkTemplate1.AutoSize = true;
            this.lnkTemplate1.Font = new System.Drawing.Font("微软雅黑", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lnkTemplate1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(46)))), ((int)(((byte)(151)))), ((int)(((byte)(200)))));
            this.lnkTemplate1.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.lnkTemplate1.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(46)))), ((int)(((byte)(151)))), ((int)(((byte)(200)))));
            this.lnkTemplate1.Location = new System.Drawing.Point(32, 48);
            this.lnkTemplate1.Name = "lnkTemplate1";
            this.lnkTemplate1.Size = new System.Drawing.Size(85, 20);
            this.lnkTemplate1.TabIndex = 12;
            this.lnkTemplate1.TabStop = true;
            this.lnkTemplate1.Text = "word模板一";
            this.lnkTemplate1.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.lnkTemplate1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkTemplate1_LinkClicked);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("微软雅黑", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label2.Location = new System.Drawing.Point(28, 7);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(93, 20);
            this.label2.TabIndex = 4;
            this.label2.Text = "试卷模板下载";
            // 
            // wbUploadExplain
            // 
            this.wbUploadExplain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wbUploadExplain.Location = new System.Drawing.Point(0, 0);
            this.wbUploadExplain.Margin = new System.Windows.Forms.Padding(0);
            this.wbUploadExplain.MinimumSize = new System.Drawing.Size(20, 20);
            this.wbUploadExplain.Name = "wbUploadExplain";
            this.wbUploadExplain.Size = new System.Drawing.Size(1037, 766);
            this.wbUploadExplain.TabIndex = 5;
            this.wbUploadExplain.DocumentCompleted += new System.Windows.Forms.WebBrowserDocumentCompletedEventHandler(this.wbUploadExplain_DocumentCompleted);
            // 
            // pbBar
            // 
            this.pbBar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.pbBar.Location = new System.Drawing.Point(28, 3);
            this.pbBar.Name = "pbBar";
            this.pbBar.Size = new System.Drawing.Size(931, 20);
            this.pbBar.TabIndex = 9;
            // 
            // PnWebBrowser
            // 
            this.PnWebBrowser.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.PnWebBrowser.Controls.Add(this.wbUploadExplain);
            this.PnWebBrowser.Location = new System.Drawing.Point(35, 69);
            this.PnWebBrowser.Name = "PnWebBrowser";
            this.PnWebBrowser.Size = new System.Drawing.Size(1037, 766);
            this.PnWebBrowser.TabIndex = 11;
            // 
            // pnTitle
            // 
            this.pnTitle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(16)))), ((int)(((byte)(136)))), ((int)(((byte)(192)))));
            this.pnTitle.Controls.Add(this.lnkLogin);
            this.pnTitle.Controls.Add(this.lnkAbout);
            this.pnTitle.Controls.Add(this.lblMinForm);
            this.pnTitle.Controls.Add(this.lblMaxForm);
            this.pnTitle.Controls.Add(this.lblClose);
            this.pnTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnTitle.Location = new System.Drawing.Point(0, 0);
            this.pnTitle.Name = "pnTitle";
            this.pnTitle.Size = new System.Drawing.Size(1151, 30);
            this.pnTitle.TabIndex = 14;
            this.pnTitle.Paint += new System.Windows.Forms.PaintEventHandler(this.pnTitle_Paint);
            this.pnTitle.DoubleClick += new System.EventHandler(this.pnTitle_DoubleClick);
            this.pnTitle.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pnTitle_MouseDown);
            this.pnTitle.Resize += new System.EventHandler(this.pnTitle_Resize);
            // 
            // lnkLogin
            // 
            this.lnkLogin.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lnkLogin.AutoSize = true;
            this.lnkLogin.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lnkLogin.ForeColor = System.Drawing.SystemColors.ActiveCaption;
            this.lnkLogin.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.lnkLogin.LinkColor = System.Drawing.Color.White;
            this.lnkLogin.Location = new System.Drawing.Point(928, 8);
            this.lnkLogin.Name = "lnkLogin";
            this.lnkLogin.Size = new System.Drawing.Size(35, 14);
            this.lnkLogin.TabIndex = 100;
            this.lnkLogin.TabStop = true;
            this.lnkLogin.Text = "登录";
            this.lnkLogin.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkLogin_LinkClicked);
            // 
            // lnkAbout
            // 
            this.lnkAbout.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lnkAbout.AutoSize = true;
            this.lnkAbout.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lnkAbout.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.lnkAbout.LinkColor = System.Drawing.Color.White;
            this.lnkAbout.Location = new System.Drawing.Point(983, 8);
            this.lnkAbout.Name = "lnkAbout";
            this.lnkAbout.Size = new System.Drawing.Size(35, 14);
            this.lnkAbout.TabIndex = 101;
            this.lnkAbout.TabStop = true;
            this.lnkAbout.Text = "关于";
            this.lnkAbout.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkAbout_LinkClicked);
            // 
            // lblMinForm
            // 
            this.lblMinForm.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblMinForm.Image = global::QuaveDex.Properties.Resources.minNormal;
            this.lblMinForm.Location = new System.Drawing.Point(1049, 2);
            this.lblMinForm.Name = "lblMinForm";
            this.lblMinForm.Size = new System.Drawing.Size(24, 25);
            this.lblMinForm.TabIndex = 1;
            this.lblMinForm.Click += new System.EventHandler(this.lblMinForm_Click);
            this.lblMinForm.MouseEnter += new System.EventHandler(this.lblMinForm_MouseEnter);
            this.lblMinForm.MouseLeave += new System.EventHandler(this.lblMinForm_MouseLeave);
            // 
            // lblMaxForm
            // 
            this.lblMaxForm.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblMaxForm.Image = global::QuaveDex.Properties.Resources.reductionNormal;
            this.lblMaxForm.Location = new System.Drawing.Point(1084, 2);
            this.lblMaxForm.Name = "lblMaxForm";
            this.lblMaxForm.Size = new System.Drawing.Size(24, 25);
            this.lblMaxForm.TabIndex = 1;
            this.lblMaxForm.Click += new System.EventHandler(this.lblMaxForm_Click);
            // 
            // lblClose
            // 
            this.lblClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblClose.Image = global::QuaveDex.Properties.Resources.closeNormal;
            this.lblClose.Location = new System.Drawing.Point(1117, 2);
            this.lblClose.Name = "lblClose";
            this.lblClose.Size = new System.Drawing.Size(24, 25);
            this.lblClose.TabIndex = 1;
            this.lblClose.Click += new System.EventHandler(this.lblClose_Click);
            this.lblClose.MouseEnter += new System.EventHandler(this.lblClose_MouseEnter);
            this.lblClose.MouseLeave += new System.EventHandler(this.lblClose_MouseLeave);
            // 
            // lblClear
            // 
            this.lblClear.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblClear.Font = new System.Drawing.Font("微软雅黑", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblClear.ForeColor = System.Drawing.Color.Black;
            this.lblClear.Image = global::QuaveDex.Properties.Resources.choiceNormal;
            this.lblClear.Location = new System.Drawing.Point(703, 14);
            this.lblClear.Margin = new System.Windows.Forms.Padding(0);
            this.lblClear.Name = "lblClear";
            this.lblClear.Size = new System.Drawing.Size(71, 33);
            this.lblClear.TabIndex = 11;
            this.lblClear.Text = "清空";
            this.lblClear.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblClear.Click += new System.EventHandler(this.lblUploadPubFile_Click);
            this.lblClear.MouseEnter += new System.EventHandler(this.lblUploadPubFile_MouseEnter);
            this.lblClear.MouseLeave += new System.EventHandler(this.lblUploadPubFile_MouseLeave);
            // 
            // lblWordUpload
            // 
            this.lblWordUpload.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblWordUpload.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(246)))), ((int)(((byte)(246)))), ((int)(((byte)(247)))));
            this.lblWordUpload.Font = new System.Drawing.Font("微软雅黑", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblWordUpload.Image = global::QuaveDex.Properties.Resources.choiceNormal;
            this.lblWordUpload.Location = new System.Drawing.Point(618, 14);
            this.lblWordUpload.Name = "lblWordUpload";
            this.lblWordUpload.Size = new System.Drawing.Size(71, 33);
            this.lblWordUpload.TabIndex = 1;
            this.lblWordUpload.Text = "选择";
            this.lblWordUpload.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblWordUpload.Click += new System.EventHandler(this.lblUploadFile_Click);
            this.lblWordUpload.MouseEnter += new System.EventHandler(this.lblUploadPubFile_MouseEnter);
            this.lblWordUpload.MouseLeave += new System.EventHandler(this.lblUploadPubFile_MouseLeave);
            // 
            // lblInfo
            // 
            this.lblInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lblInfo.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblInfo.Location = new System.Drawing.Point(27, 27);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new System.Drawing.Size(931, 26);
            this.lblInfo.TabIndex = 14;
            this.lblInfo.Text = "label3";
            this.lblInfo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblTabPulic
            // 
            this.lblTabPulic.BackColor = System.Drawing.Color.White;
            this.lblTabPulic.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblTabPulic.Font = new System.Drawing.Font("微软雅黑", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTabPulic.ForeColor = System.Drawing.Color.White;
            this.lblTabPulic.Image = global::QuaveDex.Properties.Resources.tab_selected;
            this.lblTabPulic.Location = new System.Drawing.Point(41, 8);
            this.lblTabPulic.Name = "lblTabPulic";
            this.lblTabPulic.Size = new System.Drawing.Size(97, 36);
            this.lblTabPulic.TabIndex = 15;
            this.lblTabPulic.Text = "公开上传";
            this.lblTabPulic.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblTabPulic.Click += new System.EventHandler(this.lblTabPulic_Click);
            // 
            // pnMain
            // 
            this.pnMain.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.pnMain.Controls.Add(this.gbTemplateDown);
            this.pnMain.Controls.Add(this.lblFocus);
            this.pnMain.Controls.Add(this.picLine);
            this.pnMain.Controls.Add(this.pnUploadMain);
            this.pnMain.Controls.Add(this.PnWebBrowser);
            this.pnMain.Controls.Add(this.lblTabCPUpload);
            this.pnMain.Controls.Add(this.lblTabNotice);
            this.pnMain.Controls.Add(this.lblTabPrivte);
            this.pnMain.Controls.Add(this.lblTabPulic);
            this.pnMain.Location = new System.Drawing.Point(14, 40);
            this.pnMain.Name = "pnMain";
            this.pnMain.Size = new System.Drawing.Size(1127, 835);
            this.pnMain.TabIndex = 16;
            // 
            // lblFocus
            // 
            this.lblFocus.AutoSize = true;
            this.lblFocus.Location = new System.Drawing.Point(779, 8);
            this.lblFocus.Name = "lblFocus";
            this.lblFocus.Size = new System.Drawing.Size(113, 12);
            this.lblFocus.TabIndex = 18;
            this.lblFocus.TabStop = true;
            this.lblFocus.Text = "此控件用于获取焦点";
            // 
            // picLine
            // 
            this.picLine.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.picLine.BackgroundImage = global::QuaveDex.Properties.Resources.line;
            this.picLine.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.picLine.InitialImage = global::QuaveDex.Properties.Resources.line;
            this.picLine.Location = new System.Drawing.Point(31, 43);
            this.picLine.Name = "picLine";
            this.picLine.Size = new System.Drawing.Size(1038, 1);
            this.picLine.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picLine.TabIndex = 17;
            this.picLine.TabStop = false;
            // 
            // pnUploadMain
            // 
            this.pnUploadMain.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.pnUploadMain.Controls.Add(this.panel1);
            this.pnUploadMain.Controls.Add(this.checkBox1);
            this.pnUploadMain.Controls.Add(this.groupBox2);
            this.pnUploadMain.Controls.Add(this.pnUpload);
            this.pnUploadMain.Controls.Add(this.pnPaperInfo);
            this.pnUploadMain.Controls.Add(this.pnBottomInfo);
            this.pnUploadMain.Controls.Add(this.txtInfo);
            this.pnUploadMain.Location = new System.Drawing.Point(19, 69);
            this.pnUploadMain.Name = "pnUploadMain";
            this.pnUploadMain.Size = new System.Drawing.Size(1100, 763);
            this.pnUploadMain.TabIndex = 16;
            this.pnUploadMain.Resize += new System.EventHandler(this.pnUploadMain_Resize);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.treeView1);
            this.panel1.Location = new System.Drawing.Point(847, 119);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(237, 335);
            this.panel1.TabIndex = 23;
            // 
            // treeView1
            // 
            this.treeView1.CheckBoxes = true;
            this.treeView1.Location = new System.Drawing.Point(3, 3);
            this.treeView1.Name = "treeView1";
            this.treeView1.Size = new System.Drawing.Size(121, 329);
            this.treeView1.TabIndex = 0;
            this.treeView1.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.treeView1_AfterCheck);
            // 
            // checkBox1
            // 
            this.checkBox1.AutoSize = true;
            this.checkBox1.Font = new System.Drawing.Font("微软雅黑", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.checkBox1.Location = new System.Drawing.Point(849, 98);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(84, 24);
            this.checkBox1.TabIndex = 22;
            this.checkBox1.TabStop = false;
            this.checkBox1.Text = "合并上传";
            this.checkBox1.UseVisualStyleBackColor = true;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.txtSearchExam);
            this.groupBox2.Controls.Add(this.label1);
            this.groupBox2.Controls.Add(this.listBoxExam);
            this.groupBox2.Location = new System.Drawing.Point(19, 87);
            this.groupBox2.Margin = new System.Windows.Forms.Padding(0);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(220, 269);
            this.groupBox2.TabIndex = 16;
            this.groupBox2.TabStop = false;
            // 
            // txtSearchExam
            // 
            this.txtSearchExam.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtSearchExam.ForeColor = System.Drawing.SystemColors.ActiveBorder;
            this.txtSearchExam.Location = new System.Drawing.Point(91, 16);
            this.txtSearchExam.Name = "txtSearchExam";
            this.txtSearchExam.Size = new System.Drawing.Size(116, 23);
            this.txtSearchExam.TabIndex = 1;
            this.txtSearchExam.Text = "首字母拼音搜索";
            this.txtSearchExam.Enter += new System.EventHandler(this.txtSearchExam_Enter);
            this.txtSearchExam.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtSearchExam_KeyUp);
            this.txtSearchExam.Leave += new System.EventHandler(this.txtSearchExam_Leave);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("微软雅黑", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.Location = new System.Drawing.Point(8, 17);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(79, 20);
            this.label1.TabIndex = 3;
            this.label1.Text = "考试名称：";
            // 
            // listBoxExam
            // 
            this.listBoxExam.BackColor = System.Drawing.Color.White;
            this.listBoxExam.Font = new System.Drawing.Font("微软雅黑", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.listBoxExam.FormattingEnabled = true;
            this.listBoxExam.ItemHeight = 19;
            this.listBoxExam.Location = new System.Drawing.Point(6, 47);
            this.listBoxExam.Name = "listBoxExam";
            this.listBoxExam.Size = new System.Drawing.Size(208, 213);
            this.listBoxExam.TabIndex = 2;
            this.listBoxExam.Click += new System.EventHandler(this.listBoxExam_Click);
            // 
            // pnUpload
            // 
            this.pnUpload.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.pnUpload.Controls.Add(this.txtUploadFileName);
            this.pnUpload.Controls.Add(this.lblUploadNotice);
            this.pnUpload.Controls.Add(this.lblClear);
            this.pnUpload.Controls.Add(this.lnkLblPrivateExplain);
            this.pnUpload.Controls.Add(this.lblWordUpload);
            this.pnUpload.Location = new System.Drawing.Point(15, 2);
            this.pnUpload.Name = "pnUpload";
            this.pnUpload.Size = new System.Drawing.Size(829, 86);
            this.pnUpload.TabIndex = 17;
            // 
            // lnkLblPrivateExplain
            // 
            this.lnkLblPrivateExplain.AutoSize = true;
            this.lnkLblPrivateExplain.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.lnkLblPrivateExplain.LinkColor = System.Drawing.SystemColors.ControlText;
            this.lnkLblPrivateExplain.Location = new System.Drawing.Point(78, 60);
            this.lnkLblPrivateExplain.Name = "lnkLblPrivateExplain";
            this.lnkLblPrivateExplain.Size = new System.Drawing.Size(101, 12);
            this.lnkLblPrivateExplain.TabIndex = 15;
            this.lnkLblPrivateExplain.TabStop = true;
            this.lnkLblPrivateExplain.Text = "什么是私有试卷？";
            this.lnkLblPrivateExplain.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkLblPrivateExplain_LinkClicked);
            // 
            // pnPaperInfo
            // 
            this.pnPaperInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.pnPaperInfo.Controls.Add(this.gbPrivateExamInfo);
            this.pnPaperInfo.Controls.Add(this.pnExamInfo);
            this.pnPaperInfo.Controls.Add(this.groupBox3);
            this.pnPaperInfo.Controls.Add(this.lblUpload);
            this.pnPaperInfo.Controls.Add(this.pnCPUpload);
            this.pnPaperInfo.Controls.Add(this.pnPublicInfo);
            this.pnPaperInfo.Location = new System.Drawing.Point(16, 90);
            this.pnPaperInfo.Name = "pnPaperInfo";
            this.pnPaperInfo.Size = new System.Drawing.Size(828, 368);
            this.pnPaperInfo.TabIndex = 20;
            // 
            // gbPrivateExamInfo
            // 
            this.gbPrivateExamInfo.Controls.Add(this.lblPrompt);
            this.gbPrivateExamInfo.Controls.Add(this.cmbSubject);
            this.gbPrivateExamInfo.Controls.Add(this.cmbExam);
            this.gbPrivateExamInfo.Controls.Add(this.chkPrivate);
            this.gbPrivateExamInfo.Controls.Add(this.label6);
            this.gbPrivateExamInfo.Controls.Add(this.label4);
            this.gbPrivateExamInfo.Location = new System.Drawing.Point(3, 268);
            this.gbPrivateExamInfo.Margin = new System.Windows.Forms.Padding(0);
            this.gbPrivateExamInfo.Name = "gbPrivateExamInfo";
            this.gbPrivateExamInfo.Size = new System.Drawing.Size(479, 83);
            this.gbPrivateExamInfo.TabIndex = 20;
            this.gbPrivateExamInfo.TabStop = false;
            // 
            // lblPrompt
            // 
            this.lblPrompt.AutoSize = true;
            this.lblPrompt.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblPrompt.ForeColor = System.Drawing.Color.Red;
            this.lblPrompt.Location = new System.Drawing.Point(274, 14);
            this.lblPrompt.Name = "lblPrompt";
            this.lblPrompt.Size = new System.Drawing.Size(188, 17);
            this.lblPrompt.TabIndex = 21;
            this.lblPrompt.Text = "请从下拉框中找到以往上传的考试";
            this.lblPrompt.Visible = false;
            // 
            // cmbSubject
            // 
            this.cmbSubject.Font = new System.Drawing.Font("微软雅黑", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.cmbSubject.FormattingEnabled = true;
            this.cmbSubject.Location = new System.Drawing.Point(305, 41);
            this.cmbSubject.Name = "cmbSubject";
            this.cmbSubject.Size = new System.Drawing.Size(157, 27);
            this.cmbSubject.TabIndex = 5;
            this.cmbSubject.SelectedValueChanged += new System.EventHandler(this.cmbPaperType_SelectedValueChanged);
            // 
            // cmbExam
            // 
            this.cmbExam.Font = new System.Drawing.Font("微软雅黑", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.cmbExam.FormattingEnabled = true;
            this.cmbExam.Items.AddRange(new object[] {
            ""});
            this.cmbExam.Location = new System.Drawing.Point(78, 41);
            this.cmbExam.Name = "cmbExam";
            this.cmbExam.Size = new System.Drawing.Size(136, 27);
            this.cmbExam.TabIndex = 4;
            this.cmbExam.SelectedIndexChanged += new System.EventHandler(this.cmbExam_SelectedIndexChanged);
            this.cmbExam.SelectedValueChanged += new System.EventHandler(this.cmbPaperType_SelectedValueChanged);
            // 
            // chkPrivate
            // 
            this.chkPrivate.AutoSize = true;
            this.chkPrivate.Font = new System.Drawing.Font("微软雅黑", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.chkPrivate.Location = new System.Drawing.Point(9, 12);
            this.chkPrivate.Name = "chkPrivate";
            this.chkPrivate.Size = new System.Drawing.Size(154, 24);
            this.chkPrivate.TabIndex = 19;
            this.chkPrivate.TabStop = false;
            this.chkPrivate.Text = "没有我要的考试科目";
            this.chkPrivate.UseVisualStyleBackColor = true;
            this.chkPrivate.Click += new System.EventHandler(this.chkPrivate_Click);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("微软雅黑", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label6.Location = new System.Drawing.Point(227, 44);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(79, 20);
            this.label6.TabIndex = 20;
            this.label6.Text = "科目名称：";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("微软雅黑", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label4.Location = new System.Drawing.Point(3, 45);
            this.label4.Margin = new System.Windows.Forms.Padding(0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(79, 20);
            this.label4.TabIndex = 20;
            this.label4.Text = "考试名称：";
            // 
            // pnExamInfo
            // 
            this.pnExamInfo.Controls.Add(this.pnChapterNotice);
            this.pnExamInfo.Controls.Add(this.pnBottomPaperInfo);
            this.pnExamInfo.Controls.Add(this.chkQuestionNo);
            this.pnExamInfo.Controls.Add(this.txtPaperName);
            this.pnExamInfo.Controls.Add(this.cmbPaperType);
            this.pnExamInfo.Controls.Add(this.txtPaperYear);
            this.pnExamInfo.Controls.Add(this.label5);
            this.pnExamInfo.Controls.Add(this.label11);
            this.pnExamInfo.Controls.Add(this.label7);
            this.pnExamInfo.Location = new System.Drawing.Point(490, 3);
            this.pnExamInfo.Name = "pnExamInfo";
            this.pnExamInfo.Size = new System.Drawing.Size(331, 262);
            this.pnExamInfo.TabIndex = 21;
            // 
            // pnChapterNotice
            // 
            this.pnChapterNotice.Controls.Add(this.lblChapterNotice);
            this.pnChapterNotice.Location = new System.Drawing.Point(5, 123);
            this.pnChapterNotice.Name = "pnChapterNotice";
            this.pnChapterNotice.Size = new System.Drawing.Size(315, 131);
            this.pnChapterNotice.TabIndex = 18;
            // 
            // lblChapterNotice
            // 
            this.lblChapterNotice.Font = new System.Drawing.Font("微软雅黑", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblChapterNotice.Location = new System.Drawing.Point(7, 35);
            this.lblChapterNotice.Name = "lblChapterNotice";
            this.lblChapterNotice.Size = new System.Drawing.Size(281, 43);
            this.lblChapterNotice.TabIndex = 0;
            this.lblChapterNotice.Text = "章节练习没有总分、及格分、考试时长信息";
            this.lblChapterNotice.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pnBottomPaperInfo
            // 
            this.pnBottomPaperInfo.Controls.Add(this.txtExamTime);
            this.pnBottomPaperInfo.Controls.Add(this.txtPassingScore);
            this.pnBottomPaperInfo.Controls.Add(this.txtScore);
            this.pnBottomPaperInfo.Controls.Add(this.label8);
            this.pnBottomPaperInfo.Controls.Add(this.label10);
            this.pnBottomPaperInfo.Controls.Add(this.label9);
            this.pnBottomPaperInfo.Controls.Add(this.label14);
            this.pnBottomPaperInfo.Controls.Add(this.label13);
            this.pnBottomPaperInfo.Controls.Add(this.label12);
            this.pnBottomPaperInfo.Location = new System.Drawing.Point(5, 115);
            this.pnBottomPaperInfo.Name = "pnBottomPaperInfo";
            this.pnBottomPaperInfo.Size = new System.Drawing.Size(315, 118);
            this.pnBottomPaperInfo.TabIndex = 11;
            // 
            // txtExamTime
            // 
            this.txtExamTime.Font = new System.Drawing.Font("微软雅黑", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtExamTime.Location = new System.Drawing.Point(82, 84);
            this.txtExamTime.MaxLength = 10;
            this.txtExamTime.Name = "txtExamTime";
            this.txtExamTime.Size = new System.Drawing.Size(196, 25);
            this.txtExamTime.TabIndex = 11;
            this.txtExamTime.Text = "120";
            // 
            // txtPassingScore
            // 
            this.txtPassingScore.Font = new System.Drawing.Font("微软雅黑", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtPassingScore.Location = new System.Drawing.Point(82, 47);
            this.txtPassingScore.MaxLength = 10;
            this.txtPassingScore.Name = "txtPassingScore";
            this.txtPassingScore.Size = new System.Drawing.Size(196, 25);
            this.txtPassingScore.TabIndex = 10;
            this.txtPassingScore.Text = "60";
            // 
            // txtScore
            // 
            this.txtScore.Font = new System.Drawing.Font("微软雅黑", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtScore.Location = new System.Drawing.Point(82, 10);
            this.txtScore.MaxLength = 10;
            this.txtScore.Name = "txtScore";
            this.txtScore.Size = new System.Drawing.Size(196, 25);
            this.txtScore.TabIndex = 9;
            this.txtScore.Text = "100";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("微软雅黑", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label8.Location = new System.Drawing.Point(1, 13);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(79, 20);
            this.label8.TabIndex = 3;
            this.label8.Text = "试卷总分：";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Font = new System.Drawing.Font("微软雅黑", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label10.Location = new System.Drawing.Point(2, 87);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(79, 20);
            this.label10.TabIndex = 3;
            this.label10.Text = "考试时长：";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("微软雅黑", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label9.Location = new System.Drawing.Point(16, 50);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(65, 20);
            this.label9.TabIndex = 3;
            this.label9.Text = "及格分：";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Font = new System.Drawing.Font("微软雅黑", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label14.Location = new System.Drawing.Point(280, 86);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(37, 20);
            this.label14.TabIndex = 3;
            this.label14.Text = "分钟";
            this.label14.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Font = new System.Drawing.Font("微软雅黑", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label13.Location = new System.Drawing.Point(282, 49);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(23, 20);
            this.label13.TabIndex = 3;
            this.label13.Text = "分";
            this.label13.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Font = new System.Drawing.Font("微软雅黑", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label12.Location = new System.Drawing.Point(280, 12);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(23, 20);
            this.label12.TabIndex = 3;
            this.label12.Text = "分";
            this.label12.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // chkQuestionNo
            // 
            this.chkQuestionNo.AutoSize = true;
            this.chkQuestionNo.Checked = true;
            this.chkQuestionNo.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkQuestionNo.Location = new System.Drawing.Point(119, 238);
            this.chkQuestionNo.Name = "chkQuestionNo";
            this.chkQuestionNo.Size = new System.Drawing.Size(96, 16);
            this.chkQuestionNo.TabIndex = 22;
            this.chkQuestionNo.Text = "检查题目序号";
            this.chkQuestionNo.UseVisualStyleBackColor = true;
            // 
            // txtPaperName
            // 
            this.txtPaperName.Font = new System.Drawing.Font("微软雅黑", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtPaperName.Location = new System.Drawing.Point(87, 7);
            this.txtPaperName.MaxLength = 46;
            this.txtPaperName.Name = "txtPaperName";
            this.txtPaperName.Size = new System.Drawing.Size(196, 25);
            this.txtPaperName.TabIndex = 6;
            // 
            // cmbPaperType
            // 
            this.cmbPaperType.DisplayMember = "ItemName";
            this.cmbPaperType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPaperType.Enabled = false;
            this.cmbPaperType.Font = new System.Drawing.Font("微软雅黑", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.cmbPaperType.FormattingEnabled = true;
            this.cmbPaperType.Location = new System.Drawing.Point(87, 44);
            this.cmbPaperType.Name = "cmbPaperType";
            this.cmbPaperType.Size = new System.Drawing.Size(196, 27);
            this.cmbPaperType.TabIndex = 7;
            this.cmbPaperType.ValueMember = "ItemType";
            this.cmbPaperType.SelectedValueChanged += new System.EventHandler(this.cmbPaperType_SelectedValueChanged);
            // 
            // txtPaperYear
            // 
            this.txtPaperYear.Font = new System.Drawing.Font("微软雅黑", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtPaperYear.Location = new System.Drawing.Point(87, 83);
            this.txtPaperYear.MaxLength = 10;
            this.txtPaperYear.Name = "txtPaperYear";
            this.txtPaperYear.Size = new System.Drawing.Size(196, 25);
            this.txtPaperYear.TabIndex = 8;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("微软雅黑", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label5.Location = new System.Drawing.Point(7, 10);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(79, 20);
            this.label5.TabIndex = 3;
            this.label5.Text = "试卷名称：";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Font = new System.Drawing.Font("微软雅黑", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label11.Location = new System.Drawing.Point(7, 47);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(79, 20);
            this.label11.TabIndex = 3;
            this.label11.Text = "试卷类型：";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("微软雅黑", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label7.Location = new System.Drawing.Point(6, 86);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(79, 20);
            this.label7.TabIndex = 3;
            this.label7.Text = "试卷年份：";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.label3);
            this.groupBox3.Controls.Add(this.listBoxSubject);
            this.groupBox3.Location = new System.Drawing.Point(234, -3);
            this.groupBox3.Margin = new System.Windows.Forms.Padding(0);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(248, 269);
            this.groupBox3.TabIndex = 19;
            this.groupBox3.TabStop = false;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("微软雅黑", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label3.Location = new System.Drawing.Point(6, 17);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(79, 20);
            this.label3.TabIndex = 3;
            this.label3.Text = "科目名称：";
            // 
            // listBoxSubject
            // 
            this.listBoxSubject.BackColor = System.Drawing.Color.White;
            this.listBoxSubject.Font = new System.Drawing.Font("微软雅黑", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.listBoxSubject.FormattingEnabled = true;
            this.listBoxSubject.ItemHeight = 19;
            this.listBoxSubject.Location = new System.Drawing.Point(7, 47);
            this.listBoxSubject.Name = "listBoxSubject";
            this.listBoxSubject.Size = new System.Drawing.Size(234, 213);
            this.listBoxSubject.TabIndex = 3;
            this.listBoxSubject.SelectedValueChanged += new System.EventHandler(this.listBoxSubject_SelectedValueChanged);
            // 
            // lblUpload
            // 
            this.lblUpload.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(97)))), ((int)(((byte)(143)))));
            this.lblUpload.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblUpload.ForeColor = System.Drawing.Color.White;
            this.lblUpload.Location = new System.Drawing.Point(587, 291);
            this.lblUpload.Margin = new System.Windows.Forms.Padding(0);
            this.lblUpload.Name = "lblUpload";
            this.lblUpload.Size = new System.Drawing.Size(196, 46);
            this.lblUpload.TabIndex = 10;
            this.lblUpload.Text = "开始上传";
            this.lblUpload.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblUpload.Click += new System.EventHandler(this.lblUpload_Click);
            this.lblUpload.MouseEnter += new System.EventHandler(this.lblUpload_MouseEnter);
            this.lblUpload.MouseLeave += new System.EventHandler(this.lblUpload_MouseLeave);
            // 
            // pnCPUpload
            // 
            this.pnCPUpload.Controls.Add(this.label17);
            this.pnCPUpload.Controls.Add(this.label16);
            this.pnCPUpload.Controls.Add(this.lbl466);
            this.pnCPUpload.Location = new System.Drawing.Point(0, 268);
            this.pnCPUpload.Name = "pnCPUpload";
            this.pnCPUpload.Size = new System.Drawing.Size(437, 96);
            this.pnCPUpload.TabIndex = 21;
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Font = new System.Drawing.Font("微软雅黑", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label17.Location = new System.Drawing.Point(3, 70);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(138, 20);
            this.label17.TabIndex = 0;
            this.label17.Text = "QQ：123456789";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Font = new System.Drawing.Font("微软雅黑", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label16.Location = new System.Drawing.Point(2, 40);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(241, 20);
            this.label16.TabIndex = 0;
            this.label16.Text = "邮箱：support@uploader.example";
            // 
            // lbl466
            // 
            this.lbl466.AutoSize = true;
            this.lbl466.Font = new System.Drawing.Font("微软雅黑", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbl466.Location = new System.Drawing.Point(3, 11);
            this.lbl466.Name = "lbl466";
            this.lbl466.Size = new System.Drawing.Size(291, 20);
            this.lbl466.TabIndex = 0;
            this.lbl466.Text = "如上传过程中碰到问题，请联系云题通！";
            // 
            // pnPublicInfo
            // 
            this.pnPublicInfo.Controls.Add(this.label15);
            this.pnPublicInfo.Location = new System.Drawing.Point(10, 291);
            this.pnPublicInfo.Name = "pnPublicInfo";
            this.pnPublicInfo.Size = new System.Drawing.Size(436, 37);
            this.pnPublicInfo.TabIndex = 21;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label15.Location = new System.Drawing.Point(8, 9);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(409, 21);
            this.label15.TabIndex = 0;
            this.label15.Text = "找不到您要的考试，请联系云题通，QQ：123456789";
            // 
            // pnBottomInfo
            // 
            this.pnBottomInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.pnBottomInfo.Controls.Add(this.pbBar);
            this.pnBottomInfo.Controls.Add(this.lblInfo);
            this.pnBottomInfo.Location = new System.Drawing.Point(35, 711);
            this.pnBottomInfo.Name = "pnBottomInfo";
            this.pnBottomInfo.Size = new System.Drawing.Size(989, 53);
            this.pnBottomInfo.TabIndex = 19;
            // 
            // lblTabCPUpload
            // 
            this.lblTabCPUpload.BackColor = System.Drawing.Color.White;
            this.lblTabCPUpload.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblTabCPUpload.Font = new System.Drawing.Font("微软雅黑", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTabCPUpload.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblTabCPUpload.Image = global::QuaveDex.Properties.Resources.tab_normal;
            this.lblTabCPUpload.Location = new System.Drawing.Point(273, 8);
            this.lblTabCPUpload.Name = "lblTabCPUpload";
            this.lblTabCPUpload.Size = new System.Drawing.Size(97, 36);
            this.lblTabCPUpload.TabIndex = 15;
            this.lblTabCPUpload.Text = "合作上传";
            this.lblTabCPUpload.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblTabCPUpload.Click += new System.EventHandler(this.lblTabCPUpload_Click);
            // 
            // lblTabNotice
            // 
            this.lblTabNotice.BackColor = System.Drawing.Color.White;
            this.lblTabNotice.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblTabNotice.Font = new System.Drawing.Font("微软雅黑", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTabNotice.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblTabNotice.Image = global::QuaveDex.Properties.Resources.tab_normal;
            this.lblTabNotice.Location = new System.Drawing.Point(387, 8);
            this.lblTabNotice.Name = "lblTabNotice";
            this.lblTabNotice.Size = new System.Drawing.Size(97, 36);
            this.lblTabNotice.TabIndex = 15;
            this.lblTabNotice.Text = "上传须知";
            this.lblTabNotice.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblTabNotice.Click += new System.EventHandler(this.lblTabNotice_Click);
            // 
            // lblTabPrivte
            // 
            this.lblTabPrivte.BackColor = System.Drawing.Color.White;
            this.lblTabPrivte.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblTabPrivte.Font = new System.Drawing.Font("微软雅黑", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTabPrivte.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblTabPrivte.Image = global::QuaveDex.Properties.Resources.tab_normal;
            this.lblTabPrivte.Location = new System.Drawing.Point(155, 8);
            this.lblTabPrivte.Name = "lblTabPrivte";
            this.lblTabPrivte.Size = new System.Drawing.Size(97, 36);
            this.lblTabPrivte.TabIndex = 15;
            this.lblTabPrivte.Text = "私有上传";
            this.lblTabPrivte.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblTabPrivte.Click += new System.EventHandler(this.lblTabPrivte_Click);
            // 
            // FrMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(245)))), ((int)(((byte)(246)))));
            this.ClientSize = new System.Drawing.Size(1151, 893);
            this.Controls.Add(this.pnMain);
            this.Controls.Add(this.pnTitle);
            this.ForeColor = System.Drawing.SystemColors.ControlText;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(1000, 858);
            this.Name = "FrMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "云题通上传助手";
            this.Load += new System.EventHandler(this.frMain_Load);
            this.Shown += new System.EventHandler(this.frMain_Shown);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.frMain_Paint);
            this.gbTemplateDown.ResumeLayout(false);
            this.gbTemplateDown.PerformLayout();
            this.PnWebBrowser.ResumeLayout(false);
            this.pnTitle.ResumeLayout(false);
            this.pnTitle.PerformLayout();
            this.pnMain.ResumeLayout(false);
            this.pnMain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picLine)).EndInit();
            this.pnUploadMain.ResumeLayout(false);
            this.pnUploadMain.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.pnUpload.ResumeLayout(false);
            this.pnUpload.PerformLayout();
            this.pnPaperInfo.ResumeLayout(false);
            this.gbPrivateExamInfo.ResumeLayout(false);
            this.gbPrivateExamInfo.PerformLayout();
            this.pnExamInfo.ResumeLayout(false);
            this.pnExamInfo.PerformLayout();
            this.pnChapterNotice.ResumeLayout(false);
            this.pnBottomPaperInfo.ResumeLayout(false);
            this.pnBottomPaperInfo.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.pnCPUpload.ResumeLayout(false);
            this.pnCPUpload.PerformLayout();
            this.pnPublicInfo.ResumeLayout(false);
            this.pnPublicInfo.PerformLayout();
            this.pnBottomInfo.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.TextBox txtUploadFileName;
        private System.Windows.Forms.Label lblUploadNotice;
        private System.Windows.Forms.TextBox txtInfo;
        private System.Windows.Forms.GroupBox gbTemplateDown;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.LinkLabel lnkTemplate1;
        private System.Windows.Forms.LinkLabel lnkTemplate;
        private System.Windows.Forms.ProgressBar pbBar;
        private System.Windows.Forms.Panel PnWebBrowser;
        private System.Windows.Forms.Label lblWordUpload;
        private System.Windows.Forms.Label lblClear;
        public System.Windows.Forms.WebBrowser wbUploadExplain;
        private System.Windows.Forms.Panel pnTitle;
        private System.Windows.Forms.Label lblClose;
        private System.Windows.Forms.Label lblMinForm;
        private System.Windows.Forms.Label lblMaxForm;
        private System.Windows.Forms.LinkLabel lnkAbout;
        private System.Windows.Forms.LinkLabel lnkLogin;
        private System.Windows.Forms.Label lblInfo;
        private System.Windows.Forms.Label lblTabPulic;
        private System.Windows.Forms.Panel pnMain;
        private System.Windows.Forms.Panel pnUploadMain;
        private System.Windows.Forms.Label lblTabPrivte;
        private System.Windows.Forms.LinkLabel lnkLblPrivateExplain;
        private System.Windows.Forms.Panel pnBottomInfo;
        private System.Windows.Forms.Panel pnUpload;
        private System.Windows.Forms.PictureBox picLine;
        private System.Windows.Forms.LinkLabel lblFocus;
        private System.Windows.Forms.Panel pnPaperInfo;
        private System.Windows.Forms.CheckBox chkPrivate;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Panel pnBottomPaperInfo;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.TextBox txtExamTime;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.TextBox txtScore;
        private System.Windows.Forms.TextBox txtPassingScore;
        private System.Windows.Forms.Panel pnChapterNotice;
        private System.Windows.Forms.Label lblChapterNotice;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox cmbPaperType;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label lblUpload;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox txtPaperYear;
        private System.Windows.Forms.TextBox txtPaperName;
        private System.Windows.Forms.ListBox listBoxSubject;
        private System.Windows.Forms.ListBox listBoxExam;
        private System.Windows.Forms.Label lblTabNotice;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.TextBox txtSearchExam;
        private System.Windows.Forms.GroupBox gbPrivateExamInfo;
        private System.Windows.Forms.Panel pnExamInfo;
        private System.Windows.Forms.Panel pnPublicInfo;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.ComboBox cmbExam;
        private System.Windows.Forms.ComboBox cmbSubject;
        private System.Windows.Forms.Label lblTabCPUpload;
        private System.Windows.Forms.Panel pnCPUpload;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label lbl466;
        private System.Windows.Forms.Label lblPrompt;
        private System.Windows.Forms.CheckBox chkQuestionNo;
        private System.Windows.Forms.CheckBox checkBox1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.TreeView treeView1;

        #endregion
    }
}
