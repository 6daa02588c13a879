namespace SecurityAgent
{
    namespace Models
    {
        /// <summary>
        /// The permission model an application's ObjectSecurity column selects.
        /// </summary>
        public enum ObjectPermissionModel
        {
            NoSecurity = 0,
            OpenWithRestrictions = 1,
            StrictAuthorizationRequired = 2
        }

        /// <summary>
        /// Permission bits: 1 read, 2 create, 4 update, 8 delete.
        /// </summary>
        public enum ObjectPermissionType
        {
            Read = 1
        }
    }

    /// <summary>
    /// Values of an application's UseRealmRole column, as the Repository reads them. Constants,
    /// since the column is an int.
    /// </summary>
    public static class UseRealmRoleType
    {
        public const int NoRoles = 0;
        public const int OnlyRealmRoles = 2;
    }
}
