/*
 * Sentinel skill ids: 0 marks an empty slot and -1 a locked slot.
 */
using UnityEngine;
using Logic;

public class PetSkillType{
	public const int emptySkill = 0;					// 空技能（正常技能槽）
	public const int lockSkill = -1;					// 锁住技能（被锁住的技能槽）
}
