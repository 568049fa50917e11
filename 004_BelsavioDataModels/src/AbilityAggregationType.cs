/*
 * Bit flags for ability sources; All, 0x1f, is the OR of all five single bits.
 */
using System;
using Belsavio.Models;

namespace Belsavio.DataModels
{
	[Flags]
	public	enum	AbilityAggregationType
	{
		ValiantBasic         = 0x01,
		ValiantSkill         = 0x02,
		Equipment            = 0x04,
		Enhancer             = 0x08,
		InstanceAbility      = 0x10,
		All                  = 0x1f,
	}
}
