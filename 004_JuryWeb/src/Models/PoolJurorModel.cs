using Jury.Domain.Entities;
using Jury.Infrastructure.CrossCutting.Utilities;
using Jury.ServiceAgent;
using System;
using System.Collections.Generic;

namespace Jury.Web.Models
{
	/// <summary>
	/// Looks up a pool juror by one of several keys and returns it only when the stored first and
	/// last names match the given ones.
	/// </summary>
	public class PoolJurorModel
	{
		public static PoolJuror GetJurorIdByName(long poolId, long jurorNumber, string fname, string lname)
		{
			var poolJuror = ServiceLocator.VenireService.GetPoolJurorByPoolAndJurorNumber(poolId, (int)jurorNumber);
			return VerifyName(fname, lname, poolJuror);
		}

		public static PoolJuror GetJurorIdByName(long jurorId, string fname, string lname)
		{
			var poolJuror = ServiceLocator.VenireService.GetPoolJurorByJurorId(jurorId);
			return VerifyName(fname, lname, poolJuror);
		}

		public static PoolJuror GetJurorIdByDLNumber(string dlNumber, string fname, string lname)
		{
			var poolJuror = ServiceLocator.VenireService.GetPoolJurorByDLNumber(dlNumber);
			return VerifyName(fname, lname, poolJuror);
		}

		/// <summary>
		/// Returns null when the record is missing, has no positive juror id, or either name
		/// differs ignoring case. On success the juror, pool and pool dates are attached to the
		/// record. A missing fname or lname counts as an empty one.
		/// </summary>
		private static PoolJuror VerifyName(string fname, string lname, PoolJuror poolJuror)
		{
			if (poolJuror != null && poolJuror.JurorId > 0)
			{
				var juror = ServiceLocator.JurorService.ById(poolJuror.JurorId.GetValueOrDefault());
				poolJuror.Juror = juror;
				var pool = ServiceLocator.PoolService.ById(poolJuror.PoolId.GetValueOrDefault());
				poolJuror.Pool = pool;
				// The pool dates are copied so IsFTA can compare excuse start dates without
				// reloading the pool.
				if (poolJuror.Pool != null)
				{
					poolJuror.PoolStartDate = poolJuror.Pool.StartDate;
					poolJuror.PoolEndDate = poolJuror.Pool.EndDate;
				}
				if (juror != null && juror.Id > 0 && (fname ?? "").Equals(juror.FirstName, StringComparison.CurrentCultureIgnoreCase) && (lname ?? "").Equals(juror.LastName, StringComparison.CurrentCultureIgnoreCase))
				{
					return poolJuror;
				}
			}
			return null;
		}
	}
}
