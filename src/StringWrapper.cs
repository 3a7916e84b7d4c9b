namespace MediaDB
{
    /// <summary>
    /// A name held by reference, so that a grid can show and edit it through the Name property.
    /// Author, director, actor, feature, category and mechanic lists hold these.
    /// </summary>
    public class StringWrapper
    {
        private string myName;

        public StringWrapper(string name)
        {
            myName = name;
        }

        public string Name
        {
            get { return myName; }
            set { myName = value; }
        }
    }
}
