/*
 * Declares a department lookup that returns a parent-id list as one string.
 */
namespace MisaZo.Data
{
    public partial interface IDataProvider
    {
        string GetDepartmentParentIdList(int AutoId);
    }
}
