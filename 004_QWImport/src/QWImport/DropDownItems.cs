/*
 * Names five drop-down list kinds as enum members, numbered zero to four.
 */
namespace QWImport
{
    public enum DropDownItems
    {
        middleInitial,
        title,
        phoneType,
        jobContactType,
        newCustomerSource,
    }
}
