/*
 * Checks skill configuration by walking every skill's action key frames and resolving each
 * launched spell ID, logging an error for IDs that resolve to no spell. For skills marked
 * IsLaunchBody, CheckSpellRange also recursively checks whether the spell, or spells it launches,
 * can reach the skill's AttackRange. Problems are only logged; nothing is thrown or returned to
 * the caller.
 */
using CommonAI.Zone;
using CommonAI.Zone.ZoneEditor;
using CommonLang.Log;
using CommonLang;

namespace xmds_battle_server.CYVATROModule
{
    class CheckConfigModule
    {
        public static Log.Logger log = LoggerFactory.GetDefLogger();

        /// <summary>
        /// 检测技能配置
        /// </summary>
        public static void CheckActiveSkillAttackRange(EditorTemplates Templates)
        {
            HashMap<int, SkillTemplate> datas = Templates.Templates.getAllSkillData();
            foreach (SkillTemplate skillItem in datas.Values)
            {
                foreach (UnitActionData actionItem in skillItem.ActionQueue)
                {
                    // Actions that jump to the target are skipped entirely, so their key frames
                    // get neither check.
                    if (actionItem.IsJumpToTarget) continue;
                    foreach (UnitActionData.KeyFrame kf in actionItem.KeyFrames)
                    {
                        // Skips frames without a positive spell ID and frames that also carry a
                        // Move.
                        if (kf.Spell == null || kf.Spell.SpellID <= 0 || kf.Move != null) continue;
                        if (kf.Spell.PType == LaunchSpell.PosType.RandomToTargetRange || kf.Spell.PType == LaunchSpell.PosType.ToSelfFixedPosLockAngle)
                            continue;
                        SpellTemplate st = Templates.Templates.getSpell(kf.Spell.SpellID);
                        if (st == null)
                        {
                            log.Error("技能：" + skillItem.ID + "-" + skillItem.Name + ", 配置了不存在的法术：" + kf.Spell.SpellID);
                        }
                        else
                        {
                            // The missing-spell check covers all skills, but the range check runs
                            // only for launch-body skills.
                            if (!skillItem.IsLaunchBody)
                                continue;

                            CheckSpellRange(Templates, skillItem, st);
                        }
                    }
                }
            }
        }

        private static bool CheckSpellRange(EditorTemplates Templates, SkillTemplate skillItem, SpellTemplate spellData, int baseID = 0)
        {
            // Child spells are scanned only when the spell has neither interval nor explosion hit
            // frames; otherwise it goes straight to the range check.
            if (spellData.HitIntervalKeyFrame == null && spellData.HitOnExplosionKeyFrame == null)
            {
                bool noAttack = true;
                foreach (SpellTemplate.KeyFrame sp in spellData.KeyFrames)
                {
                    if (sp.Attack != null)
                        noAttack = false;
                    if (sp.Spell != null && sp.Spell.SpellID > 0)
                    {
                        SpellTemplate child = Templates.Templates.getSpell(sp.Spell.SpellID);
                        if (child == null)
                            log.Error("技能：" + skillItem.ID + "-" + skillItem.Name + ", 配置了不存在的法术：" + sp.Spell.SpellID);
                        else if (baseID != sp.Spell.SpellID && !CheckSpellRange(Templates, skillItem, child, baseID))
                        {
                            // Remembering a failed child's ID stops later frames, and deeper calls
                            // that receive baseID, from checking and logging that same ID again.
                            baseID = sp.Spell.SpellID;
                        }
                    }
                }
                // A spell with no Attack frame of its own skips the range check, though its
                // children were still checked above.
                if (noAttack) return true;
            }
            if (spellData.MType == SpellTemplate.MotionType.FailToTarget || spellData.MType == SpellTemplate.MotionType.Chasing || spellData.MType == SpellTemplate.MotionType.ChaseAndBackToRangeAttack || spellData.MType == SpellTemplate.MotionType.DirectionalTimeLimit)
            {
                // Reach is the summed speeds times lifetime in seconds plus BodySize; for example,
                // (2+8)*1500*0.001+1 = 16, which is below an AttackRange of 18 and gets logged.
                if ((spellData.MSpeedAdd + spellData.MSpeedSEC) * spellData.LifeTimeMS * 0.001f + spellData.BodySize < skillItem.AttackRange)
                {
                    log.Error("A技能：" + skillItem.ID + "-" + skillItem.Name + ", 的法术：" + spellData.ID + "， 范围异常！");
                    return false;
                }
            }
            else if (spellData.MType == SpellTemplate.MotionType.FirmlySrtaight || spellData.MType == SpellTemplate.MotionType.DirectionalLengthLimit || spellData.MType == SpellTemplate.MotionType.FixedDirectional)
            {
                // Motion types outside both lists are never range-checked and return true.
                if (spellData.BodySize < skillItem.AttackRange)
                {
                    log.Error("B技能：" + skillItem.ID + "-" + skillItem.Name + ", 的法术：" + spellData.ID + "， 范围异常！");
                    return false;
                }
            }
            return true;
        }
    }
}
