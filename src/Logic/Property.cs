using Logic.LPC;

namespace Logic
{
    /// <summary>
    /// 物件：用户、怪物、NPC、道具的基类。
    /// Holds the object's dbase (the data the server sends), a temp store the client computes
    /// (such as the "improvement" bonuses of PropM), and the rid, domain, move, status and skill
    /// parts. A field missing from the dbase is looked up in the class template of the object's
    /// class_id (PropertyM.QueryBaseByType), unless the query asks for the raw dbase.
    /// </summary>
    public class Property
    {
        public Dbase dbase;
        public Rid rid;
        public DomainAddress domain;
        public Move move;
        public Status status;
        public Skill skill;

        private Dbase temp = new Dbase();
        private Dbase template;
        private int templateClassId;
        private int templateType;
        private bool destroyed;

        /// <summary>
        /// data is {"dbase": server mapping} (PropertyM.ConvertDbase), which the kinds merge in
        /// their constructors, or a container's own dbase, whose "rid" registers it at once.
        /// </summary>
        public Property(LPCMapping data)
        {
            // The dbase comes first: Skill writes to it while it is built.
            dbase = new Dbase();
            rid = new Rid(this);
            domain = new DomainAddress(this);
            move = new Move(this);
            status = new Status(this);
            skill = new Skill(this);

            if (data != null && data["rid"] != null && data["rid"].IsString)
                rid.SetRid(data["rid"].AsString);
        }

        public LPCValue Query(string path)
        {
            return Query(path, false);
        }

        /// <summary>
        /// raw: the object's own dbase only, without the class template.
        /// </summary>
        public LPCValue Query(string path, bool raw)
        {
            LPCValue v = dbase.Query(path);
            if (v != null || raw)
                return v;
            Dbase t = Template();
            return t == null ? null : t.Query(path);
        }

        public T Query<T>(string path)
        {
            return Dbase.Convert<T>(Query(path), Dbase.Default<T>());
        }

        public T Query<T>(string path, T def)
        {
            return Dbase.Convert<T>(Query(path), def);
        }

        public T Query<T>(string path, bool raw)
        {
            return Dbase.Convert<T>(Query(path, raw), Dbase.Default<T>());
        }

        public void Set(string path, LPCValue v)
        {
            dbase.Set(path, v);
        }

        public void Set(string path, int v)
        {
            dbase.Set(path, v);
        }

        public void Set(string path, float v)
        {
            dbase.Set(path, v);
        }

        public void Set(string path, string v)
        {
            dbase.Set(path, v);
        }

        public void Delete(string path)
        {
            dbase.Delete(path);
        }

        /// <summary>
        /// 属性值：the stored value plus the bonus in the temp "improvement/&lt;name&gt;".
        /// </summary>
        public int QueryAttrib(string name)
        {
            return QueryAttrib(name, false);
        }

        public int QueryAttrib(string name, bool raw)
        {
            int value = Query<int>(name, raw);
            LPCValue bonus = QueryTemp("improvement/" + name);
            if (bonus != null && (bonus.IsInt || bonus.IsFloat))
                value += bonus.AsInt;
            return value;
        }

        public LPCValue QueryTemp(string path)
        {
            return temp.Query(path);
        }

        public void SetTemp(string path, LPCValue v)
        {
            temp.Set(path, v);
        }

        public void DeleteTemp(string path)
        {
            temp.Delete(path);
        }

        /// <summary>
        /// The class template, made once per class_id and type.
        /// </summary>
        private Dbase Template()
        {
            int classId = dbase.Query<int>("class_id");
            if (classId == 0)
                return null;
            int type = dbase.Query<int>("type");
            if (template == null || templateClassId != classId || templateType != type)
            {
                template = PropertyM.QueryBaseByType(classId, type);
                templateClassId = classId;
                templateType = type;
            }
            return template;
        }

        /// <summary>
        /// A field of the class's config row (PropertyM.BasicQuery).
        /// </summary>
        public LPCValue BasicQuery(string path)
        {
            return PropertyM.BasicQuery(GetClassID(), path);
        }

        public string GetRid()
        {
            return rid.GetRid();
        }

        public string GetName()
        {
            return Query<string>("name");
        }

        public void SetName(string name)
        {
            dbase.Set("name", name);
        }

        public int GetClassID()
        {
            return dbase.Query<int>("class_id");
        }

        public int GetAmount()
        {
            return Query<int>("amount");
        }

        public void SetAmount(int amount)
        {
            dbase.Set("amount", amount);
        }

        public int GetSkill(int skillId)
        {
            return skill.GetSkill(skillId);
        }

        public int GetFixedSkill(int skillId)
        {
            return skill.GetFixedSkill(skillId);
        }

        public int GetGodEquipId()
        {
            return Query<int>("god_equip_id");
        }

        /// <summary>
        /// The equipment's props, an array of ({prop_id, value}) (see PropM.GatherViewProps).
        /// </summary>
        public LPCValue GetEquipProp()
        {
            return Query("prop");
        }

        /// <summary>
        /// Takes the object out of the rid and domain registers and out of its container. Runs
        /// once.
        /// </summary>
        public virtual void Destroy()
        {
            if (destroyed)
                return;
            destroyed = true;
            rid.Unregister();
            domain.Unregister();
            move.Destroy();
            skill.Destroy();
        }
    }
}
