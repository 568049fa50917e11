/*
 * Dialog view model for one field cell. It holds the cell master, position, field model and world
 * given at construction, and answers teleport, summon, alliance and adjacency questions by
 * delegating to the field model with that world and position. Nothing is cached: each property is
 * computed on every get.
 */
using System;
using WelneLio.ComponentModel;
using Belsavio.DataModels;
using Belsavio.Models;
using WelneLio.Inventories;
using System.Reactive.Linq;

namespace Belsavio.Pages.Field
{
	public class FieldCellDialogModel : DisposeOnDetachingBindableBase
	{
		internal FieldCellDialogModel(CellMaster master, PositionIndex position, FieldModel model
			, World world)
		{
			Master = master;
			Position = position;
			Model = model;
			World = world;
		}

		internal FieldModel Model { get; }

		public World World { get; }

		public CellMaster Master { get; }

		public PositionIndex Position { get; }

		private bool CanOccupy
		{
			// A master with no CanOccupy value counts as occupiable.
			get { return Master.CanOccupy ?? true; }
		}

		public bool CanTeleport
		{
			get { return this.CanOccupy && Model.CanTeleport; }
		}

		public bool HasJobCollection
		{
			get { return Model.UserRepository.HasJobCollection; }
		}
		
		/// <summary>
		/// 対象のセルに転移するのに必要な転移アイテムを取得します
		/// </summary>
		/// <returns>必要アイテム</returns>
		public OtherConsumableIndex RequiredTeleportItem
		{
			get { return Model.GetTeleportItem(World.TerrainId, Position); }
		}

		/// <summary>
		/// 初心者ワープアイテムを所持しているか
		/// </summary>
		/// <returns>初心者ワープアイテムを所持している場合はtrue、それ以外はfalse</returns>
		public bool HasBeginnersTeleporter
		{
			get { return Model.HasBeginnersTeleporter; }
		}

		/// <summary>
		/// フィールドボス召喚に必要なエリアの種別
		/// </summary>
		public SummonableAreaType? RequiredSummonableAreaType
		{
			get { return Model.GetSummonableAreaType(World, Position); }
		}

		/// <summary>
		/// プレイヤーがアライアンスに加入済みか取得
		/// </summary>
		public bool PlayerJoinedAlliance
		{
			get { return Model.PlayerJoinedAlliance; }
		}

		/// <summary>
		/// The square root of 2 is the distance of one diagonal step, so a diagonally neighbouring
		/// cell still counts as adjacent.
		/// </summary>
		private static readonly double DiagonalDistance = Math.Sqrt(2);
		public bool IsAdjacentToPlayer
		{
			get { return PositionIndex.GetDistance(Position, Model.CityPosition) <= DiagonalDistance; }
		}

		public bool VisibleTeleportButton
		{
			get
			{
				// The restrictions apply only while watching. When not watching, the button is
				// shown.
				if (World.IsWatching)
				{
					// 通常ワールド以外の覗き見時はワープボタン非表示
					if (World.WorldType != WorldType.Normal)
					{
						return false;
					}

					// ホームワールドにいない場合はワープボタン非表示
					if (!Model.UserRepository.User.Item.IsInHomeWorld)
					{
						return false;
					}
				}

				return true;
			}
		}
	}
}
