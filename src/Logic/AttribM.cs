namespace Logic
{
    /// <summary>
    /// Attributes of characters and monster classes for the attribute and pet screens.
    /// </summary>
    public class AttribM
    {
        /// <summary>
        /// The attribute with its bonus (the temp improvement).
        /// </summary>
        public static int GetAttribValue(Property ob, string name)
        {
            return ob.QueryAttrib(name);
        }

        /// <summary>
        /// The attribute as stored, without the bonus.
        /// </summary>
        public static int GetAttribValue_1(Property ob, string name)
        {
            return ob.Query<int>(name);
        }

        public static string GetMonsterName(int classId)
        {
            return PropertyM.QueryMonsterBase(classId).Query<string>("name", string.Empty);
        }

        public static int GetMonsterStyle(int classId)
        {
            return PropertyM.QueryMonsterBase(classId).Query<int>("style", 0);
        }
    }
}
