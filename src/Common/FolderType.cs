/*
 * Numbers three folder kinds, contacts, appointments and tasks, from one.
 */
namespace ZennoRel.Common
{
    public enum FolderType
    {
        Contacts = 1,
        Appointments = 2,
        Tasks = 3,
    }
}
