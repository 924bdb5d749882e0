namespace Project
{
    /// <summary>
    /// One tag of the project as the tag list shows it.
    /// </summary>
    public class TagPropertyList
    {
        public string tagKey;
        public string Name;
        public int AddressPointer;
        public string Description;
        public string Unit;
    }
}
