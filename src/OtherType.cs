/*
 * Holds a type name as a single settable property.
 */
namespace InteractiveMap
{
    public class OtherType
    {
        private string m_Name;
        public string Name
        {
            get { return m_Name; }
            set { m_Name = value; }
        }
    }
}
