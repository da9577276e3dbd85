// Stand-in for ReflectionStudio.Core, the report host's shared assembly, which no registry serves:
// only what VELDEREN uses.
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace ReflectionStudio.Components.UserControls
{
    /// <summary>
    /// 报表文档的基类
    /// </summary>
    public class DocumentBase : UserControl
    {
        public virtual void SetUp(Dictionary<string, object> dicParamater)
        {
        }
    }
}

namespace ReflectionStudio.Core.Events
{
    public static class Tracer
    {
        public static void Error(string text, Exception error)
        {
            Console.Error.WriteLine(error.Message + Environment.NewLine + text);
        }
    }
}

namespace ReflectionStudio.Core.Helpers
{
    /// <summary>
    /// 长操作期间显示等待光标
    /// </summary>
    public class LongOperation : IDisposable
    {
        private FrameworkElement element;
        private Cursor cursor;

        public LongOperation(FrameworkElement element, string message)
        {
            this.element = element;
            this.cursor = element.Cursor;
            element.Cursor = Cursors.Wait;
        }

        public void Dispose()
        {
            element.Cursor = cursor;
        }
    }
}

namespace Labs.Filtering
{
    public class FilteringDataGrid : DataGrid
    {
    }
}
