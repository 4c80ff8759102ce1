// Stand-in for the game's servers: the end of a player trade. Each side marks its offer done
// (T_COMMUNITY 8), then approves (7); once both have approved, the offers change hands. Both players
// see each side's step through R_OBJECT_COMMUNITY_INFO: kind 6 (trade), stage 0 open, 1 done,
// 2 approved, and the partner's object index and unique number.
namespace GameServer
{
	public partial class Avatar
	{
		/// <summary>The step of an open trade: 0 open, 1 offer done, 2 approved.</summary>
		public int TradeStage;
	}

	public partial class Server
	{
		// T_COMMUNITY trade kinds (S03_DATA_OBJECT.eCommunity) after the window opens; CO_SORT.TRADE,
		// the community kind the client reads as trading (its hit handler reads 6 with the trade partner).
		const int TRADE_EXCHANGE = 7, TRADE_REGISTER = 8, CO_TRADE = 6;

		/// <summary>T_COMMUNITY 8: the offer is done. Result 1 = done already; -1 = no trade open.</summary>
		void TradeRegister(Session session)
		{
			Session partner = TradeSession(Me(session));
			if (partner == null)
			{
				SendCommunity(session, -1, TRADE_REGISTER, null);
				return;
			}
			SendCommunity(session, Me(session).TradeStage == 0 ? 0 : 1, TRADE_REGISTER, partner);
			if (Me(session).TradeStage == 0)
			{
				Me(session).TradeStage = 1;
				SendTradeState(session, partner);
			}
		}

		/// <summary>T_COMMUNITY 7: approves a done offer. The first to approve waits (TRADE_CANCEL
		/// result 0); the second ends the trade for both: 3 = exchanged; if a bag has no room, nothing
		/// moves, the offers go back and its owner gets 5, the other 4. -1 = no done offer.</summary>
		void TradeApprove(Session session)
		{
			Session partner = TradeSession(Me(session));
			if (partner == null || Me(session).TradeStage == 0)
			{
				SendCommunity(session, -1, TRADE_EXCHANGE, null);
				return;
			}
			Me(session).TradeStage = 2;
			SendTradeState(session, partner);
			if (Me(partner).TradeStage != 2)
			{
				SendCommunity(session, 0, TRADE_CANCEL, partner);
				return;
			}
			bool roomHere = System.Array.FindAll(Me(partner).Trade, i => i != null).Length <= FreeSlots(Me(session));
			bool exchanged = EndTrade(session, true);
			if (!exchanged)
			{
				EndTrade(session, false);
			}
			SendCommunity(session, exchanged ? 3 : roomHere ? 4 : 5, TRADE_EXCHANGE, partner);
			SendCommunity(partner, exchanged ? 3 : roomHere ? 5 : 4, TRADE_EXCHANGE, session);
		}

		/// <summary>R_OBJECT_COMMUNITY_INFO: a player's trade kind and step and its partner, to it and
		/// the partner; all zero once the trade is over.</summary>
		void SendTradeState(Session session, Session partner)
		{
			Avatar avatar = Me(session);
			Reply reply = CommunityInfo(session.Object, CO_TRADE, avatar.TradeStage, avatar.TradePartner == null ? null : partner.Object);
			session.Send(reply);
			partner.Send(reply);
		}

		/// <summary>R_OBJECT_COMMUNITY_INFO [object index, unique][partner's object index][kind][stage]
		/// [partner's unique][name 21][position]: kind 0 without a partner.</summary>
		static Reply CommunityInfo(WorldObject obj, int kind, int stage, WorldObject other)
		{
			return new Reply(PACKET_REPLY_ID.R_OBJECT_COMMUNITY_INFO).Int(obj.ObjectIndex).Int(obj.UniqueNumber)
				.Int(other == null ? 0 : other.ObjectIndex).Int(other == null ? 0 : kind).Int(stage).Int(other == null ? 0 : other.UniqueNumber)
				.Str(string.Empty, 21).Float(obj.X).Float(obj.Y).Float(obj.Z);
		}
	}
}
