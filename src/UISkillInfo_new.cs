/*
 * Declares a SkillInfo class with three constructors, plus four UIObjContents subclasses that add
 * no members.
 */
using UnityEngine;

public class SkillInfo
{
		public SkillInfo ()
		{
		}

		public SkillInfo ( int index, string sprName )
		{
		}

		public SkillInfo ( int index )
		{
		}
}

public class AttackSkillInfo : UIObjContents
{
}

public class BuffSkillInfo : UIObjContents
{
}

public class PassiveSkillInfo : UIObjContents
{
}

public class CommonSkillInfo : UIObjContents
{
}
