/*
 * Keys training versions by EffectiveFrom, so adding two versions with the same start date throws.
 */
using System;
using IdeaBlade.EntityModel;
using System.Collections.ObjectModel;
namespace DomainModel{
	public class TemporalCollection : KeyedCollection<DateTime, TrainingVersion>
	{
		public TemporalCollection() { }

		protected override DateTime GetKeyForItem(TrainingVersion item)
		{
			return item.EffectiveFrom;
		}
	}
}
