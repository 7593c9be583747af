namespace CalmeTix
{
    /// <summary>
    /// The signed-in user, as SignIn saves it.
    /// </summary>
    public class CurrentUser
    {
        public string UserID { get; set; }
        public Helper.ENTITY_TYPE EntityType { get; set; }
        public string EntityTypeStr { get; set; }
        public long Code { get; set; }
        public string Name { get; set; }
        public string pwd { get; set; }
    }
}
