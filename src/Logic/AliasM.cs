using System.Collections.Generic;
using System.Reflection;

namespace Logic
{
    /// <summary>
    /// The server's aliases (named constants) by name: the constants of ColorLPC, ContainerConfig
    /// and ObjectType, the equipment types of EquipM, and the skill effect types of the skill
    /// table (1 active, 2 passive, as ScriptM.SKILL_LEVEL_FIX reads effect_type).
    /// </summary>
    public class AliasM
    {
        private static Dictionary<string, int> aliases;

        private static void Init()
        {
            aliases = new Dictionary<string, int>();
            foreach (System.Type t in new System.Type[] { typeof(ColorLPC), typeof(ContainerConfig), typeof(ObjectType) })
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Public | BindingFlags.Static))
                {
                    if (f.IsLiteral && f.FieldType == typeof(int))
                        aliases[f.Name] = (int)f.GetRawConstantValue();
                }
            }
            EquipM.AddAliases(aliases);
            aliases["SKILL_ACTIVE"] = 1;
            aliases["SKILL_PASSIVE"] = 2;
        }

        /// <summary>
        /// The value of an alias; 0 for a name that is no alias.
        /// </summary>
        public static int GetInt(string name)
        {
            if (aliases == null)
                Init();
            int v;
            return aliases.TryGetValue(name, out v) ? v : 0;
        }
    }
}
