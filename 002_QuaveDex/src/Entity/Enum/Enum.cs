using System;

namespace QuaveDex.Entity.Enum
{
    //实体枚举

    #region 试卷分类

    /// <summary>
    /// 试卷分类
    /// </summary>
    public enum PaperCategory
    {
        /// <summary>
        /// 未知
        /// </summary>
        Null = 0,
        /// <summary>
        /// 学习管理
        /// </summary>
        StudiesManagement = 1,
        /// <summary>
        /// 模拟试题
        /// </summary>
        SimulationQuestions = 2,
        /// <summary>
        /// 练习
        /// </summary>
        Exercise = 3,
        /// <summary>
        /// 章节练习
        /// </summary>
        ChapterExercises = 4,
    }

    #endregion

    #region 试题类型

    /// <summary>
    /// 试题类型
    /// </summary>
    public enum QuestionType
    {
        /// <summary>
        /// 未知
        /// </summary>
        Null = 0,

        /// <summary>
        /// 标题
        /// </summary>
        Title = 1,

        /// <summary>
        /// 单选题
        /// </summary>
        Single = 2,

        /// <summary>
        /// 多选题
        /// </summary>
        Multi = 3,

        /// <summary>
        /// 判断题
        /// </summary>
        Judge = 4,

        /// <summary>
        /// 阅读理解标题
        /// </summary>
        MaterialTitle = 5,

        /// <summary>
        /// 阅读理解材料
        /// </summary>
        Material = 6,

        /// <summary>
        /// 主观题
        /// </summary>
        Subjective = 7,

        /// <summary>
        /// 填空题
        /// </summary>
        Blank = 8,

        /// <summary>
        /// 计算题
        /// </summary>
        Calculate = 9,

        //不定项
        IndefiniteTerm = 10,
        //匹配题
        Matching = 11,
        //无法识别的题型
        FreeChioce = 12
    }


    #endregion
}
