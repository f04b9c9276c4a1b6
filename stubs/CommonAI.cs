// Stand-in for CommonAI, the game engine's template library, which no registry serves: only the
// template members CheckConfigModule reads, loaded from one JSON file. What the check only tests
// against null is held as an untyped object.
using System.Text.Json;
using System.Text.Json.Serialization;
using CommonLang;

namespace CommonAI.Zone
{
    public class LaunchSpell
    {
        public enum PosType { Default, RandomToTargetRange, ToSelfFixedPosLockAngle }

        public int SpellID { get; set; }
        public PosType PType { get; set; }
    }

    public class UnitActionData
    {
        public class KeyFrame
        {
            public LaunchSpell Spell { get; set; }
            public object Move { get; set; }
        }

        public bool IsJumpToTarget { get; set; }
        public List<KeyFrame> KeyFrames { get; set; } = new();
    }

    public class SkillTemplate
    {
        public int ID { get; set; }
        public string Name { get; set; }
        public bool IsLaunchBody { get; set; }
        public float AttackRange { get; set; }
        public List<UnitActionData> ActionQueue { get; set; } = new();
    }

    public class SpellTemplate
    {
        public enum MotionType { FailToTarget, Chasing, ChaseAndBackToRangeAttack, DirectionalTimeLimit, FirmlySrtaight, DirectionalLengthLimit, FixedDirectional }

        public class KeyFrame
        {
            public object Attack { get; set; }
            public LaunchSpell Spell { get; set; }
        }

        public int ID { get; set; }
        public MotionType MType { get; set; }
        public float MSpeedSEC { get; set; }
        public float MSpeedAdd { get; set; }
        public int LifeTimeMS { get; set; }
        public float BodySize { get; set; }
        public object HitIntervalKeyFrame { get; set; }
        public object HitOnExplosionKeyFrame { get; set; }
        public List<KeyFrame> KeyFrames { get; set; } = new();
    }
}

namespace CommonAI.Zone.ZoneEditor
{
    public class TemplateSet
    {
        public HashMap<int, SkillTemplate> Skills { get; set; } = new();
        public HashMap<int, SpellTemplate> Spells { get; set; } = new();

        public HashMap<int, SkillTemplate> getAllSkillData()
        {
            return Skills;
        }

        public SpellTemplate getSpell(int id)
        {
            return Spells.TryGetValue(id, out SpellTemplate spell) ? spell : null;
        }
    }

    public class EditorTemplates
    {
        public TemplateSet Templates { get; }

        public EditorTemplates(string path)
        {
            var options = new JsonSerializerOptions { Converters = { new JsonStringEnumConverter() } };
            Templates = JsonSerializer.Deserialize<TemplateSet>(File.ReadAllText(path), options);
        }
    }
}
