/*
 * Passes the template file named by the first argument to
 * CheckConfigModule.CheckActiveSkillAttackRange.
 */
using CommonAI.Zone.ZoneEditor;
using xmds_battle_server.CYVATROModule;

namespace xmds_battle_server
{
    class Program
    {
        internal static void Main(string[] args)
        {
            CheckConfigModule.CheckActiveSkillAttackRange(new EditorTemplates(args[0]));
        }
    }
}
