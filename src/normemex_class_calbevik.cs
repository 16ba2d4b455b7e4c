namespace ChouJiang
{
    /// <summary>
    /// 导入窗口只创建它，不调用它的成员
    /// </summary>
    public class normemex_class_calbevik
    {
    }
}
