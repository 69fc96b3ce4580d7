/*
 * Shape of the function table JSON. FunctionManager tolerates a null items list.
 */
using System.Collections.Generic;

namespace com.think.data.function
{
    /// <summary>
    /// 功能表文件的内容
    /// </summary>
    public class FunctionItems
    {
        public string version { get; set; }

        public List<FunctionItem> items { get; set; }
    }
}
