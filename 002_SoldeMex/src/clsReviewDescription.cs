/*
 * Holds one review entry: a description string and two integer flags, all set and read through
 * plain accessors with no validation.
 */
namespace SoldeMex
{
    class clsReviewDescription
    {
        string m_sDescription = "";
        /// <summary>
        /// Both flags start at 0 and take any int value that is set.
        /// </summary>
        int m_iIsHit = 0;
        int m_iIsArrest = 0;

        public void setDescription(string value)
        {
            m_sDescription = value;
        }

        public string getDescription()
        {
            return m_sDescription;
        }

        public void setIsHit(int value)
        {
            m_iIsHit = value;
        }

        public int getIsHit()
        {
            return m_iIsHit;
        }

        public void setIsArrest(int value)
        {
            m_iIsArrest = value;
        }

        public int getIsArrest()
        {
            return m_iIsArrest;
        }
    }
}
