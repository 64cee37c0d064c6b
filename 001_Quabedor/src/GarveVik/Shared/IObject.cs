using System;

namespace GarveVik.Shared
{
    /// <summary>
    /// Index holds the column letters used with IndexToAlphabet and AlhpabetToIndex, limited to ten
    /// characters.
    /// </summary>
    public interface IObject
    {
        /// <summary>
        /// 数据源编号 type int
        /// </summary>
	    int ID { get; set; }

        /// <summary>
        /// 字母序号列 type nvarchar(10)
        /// </summary>
        string Index { get; set; }

        /// <summary>
        /// 名称 type nvarchar(50)
        /// </summary>
        string Name { get; set; }

        /// <summary>
        /// 代码 type nvarchar(50)
        /// </summary>
        string Code { get; set; }
    }

}
