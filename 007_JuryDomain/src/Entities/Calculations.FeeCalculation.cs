/*
 * Keeps static lookup lists of fees, payment types, pool types and settings, which callers fill
 * before any lookup, and uses them in two ways. The first half copies a fee template onto a case
 * as a CaseFee, fills each disbursement's input from a "fee:" reference, the fee date or a
 * same-named Case or PoolJuror property read by reflection, and then runs FeeCalculator. The
 * second half sorts receipt payments by their payment type's program control and, in PrePost,
 * checks shortages and then turns any overpayment into change, reduced escrow, or added refund and
 * overpayment fees. PaymentFee is per-thread state that SetPaymentFee overwrites before each
 * pool-type query.
 */
using ExpressMath;
using Jury.Infrastructure.CrossCutting.Utilities;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Jury.Domain.Entities
{
	/// <summary>
	/// Every member is static, so all callers share the same lookup lists and settings; only
	/// PaymentFee holds a separate value for each thread.
	/// </summary>
	public class FeeCalculation
	{
		#region Properties

		public static bool Refresh { get; set; }


		/// <summary>
		/// Builds a new CaseFee from the template through UpdateCaseFeeFromFee; the result is not
		/// attached to any case until the caller adds it.
		/// </summary>
		public static CaseFee GetCaseFeeFromFee( Fee item )
		{
			CaseFee fee = new CaseFee();
			UpdateCaseFeeFromFee( item, fee );
			return fee;
		}

		/// <summary>
		/// Copies the header fields and rebuilds the disbursements from the template, so calculated
		/// and overridden amounts on the old CaseFee disbursements are lost. FeeDate is not copied
		/// and keeps whatever the target already had.
		/// </summary>
		public static void UpdateCaseFeeFromFee( Fee item, CaseFee copy )
		{
			copy.FeeId					= item.Id;
			copy.Description			= item.Description;
			copy.CalcLog				= item.CalcLog;
			copy.TotalAmount			= item.TotalAmount;
			copy.DisburseAmount			= item.DisburseAmount;
			copy.ReceiptAmount			= item.ReceiptAmount;
			copy.ProgramControl			= item.ProgramControl;
			copy.Surplus				= item.Surplus;
			copy.PaidOutofDeposit		= item.PaidOutofDeposit;

			// Clearing first lets the method run again on the same CaseFee without duplicating
			// disbursements.
			copy.CaseFeeDisbursements.Clear();
			foreach( FeeDisbursement fd in item.FeeDisbursements )
			{
				CaseFeeDisbursement cfd		= new CaseFeeDisbursement();
				cfd.FeeDisbursementId		= fd.Id;
				cfd.GLNumberId				= fd.GLNumberId;
				cfd.VariableName			= fd.VariableName;
				cfd.BaseValue				= fd.BaseValue;
				cfd.DateVariable			= fd.DateVariable;
				cfd.FormulaFunction			= fd.FormulaFunction;
				cfd.CalcBasedOn				= fd.CalcBasedOn;
				cfd.VariableType			= fd.VariableType;
				cfd.CalculatedAmount		= fd.CalculatedAmount;
				cfd.OverridenAmount			= fd.OverridenAmount;
				cfd.Overriden				= fd.Overriden;
				cfd.MinAmount				= fd.MinAmount;
				cfd.MaxAmount				= fd.MaxAmount;
				cfd.AddToTotal				= fd.AddToTotal;
				cfd.Disburse				= fd.Disburse;
				cfd.ShowToUser				= fd.ShowToUser;
				cfd.DisplayOrder			= fd.DisplayOrder;
				cfd.CalculationDetail		= fd.CalculationDetail;
				copy.CaseFeeDisbursements.Add( cfd );
			}
		}

		/// <summary>
		/// Each thread sees its own value, and the value is null on a thread that has not yet
		/// called SetPaymentFee.
		/// </summary>
		[ThreadStatic]
		private static Fee _paymentFee;

		public static Fee PaymentFee
		{
			get
			{
				return _paymentFee;  
			}
			set
			{
				_paymentFee = value;
			}
		}

		/// <summary>
		/// Every lookup below scans these lists in order and returns the first match, so with
		/// duplicate ids or program controls the earlier entry wins.
		/// </summary>
		public static List<Fee> Fees { get; set; }
		public static List<PaymentType> PaymentTypes { get; set; }
		public static List<PoolType> PoolTypes { get; set; }

		/// <summary>
		/// Does nothing when no fee in Fees has the given id.
		/// </summary>
		public static void AddAndCalculateFeeToCase( long feeID, Case caseitem )
		{
			foreach( Fee fee in Fees )
			{
				if( fee.Id == feeID )
				{
					AddAndCalculateFeeToCase( fee, caseitem );
					return;
				}
			}
		}

		/// <summary>
		/// Rebuilds the case fee from its template when it has no disbursements, or when any
		/// disbursement's FeeDisbursementId is absent from the template. Example: case ids 5 and 7
		/// against template ids 5 and 8 find no 7, so the fee is rebuilt with 5 and 8. Case ids 5
		/// alone against template 5 and 8 pass, because only the case side is checked. FeeId must
		/// hold an id present in Fees whenever disbursements exist.
		/// </summary>
		public static void CheckCaseFee( CaseFee fee )
		{
			bool hasErrors = false;

			if( fee.CaseFeeDisbursements.Count == 0 )
			{
				hasErrors = true;
			}
			else
			{
				Fee realFee = GetFeeFromFeeID( fee.FeeId.Value );
				bool feeFound;
				foreach( CaseFeeDisbursement cfd in fee.CaseFeeDisbursements )
				{
					feeFound = false;
					foreach( FeeDisbursement fd in realFee.FeeDisbursements )
					{
						if( cfd.FeeDisbursementId == fd.Id )
						{
							feeFound = true;
							break;
						}
					}
					if( !feeFound )
					{
						hasErrors = true;
						break;
					}
				}
			}

			if( hasErrors && fee != null &&
				fee.FeeId != null )
			{
				UpdateCaseFeeFromFee( GetFeeFromFeeID( fee.FeeId.Value ), fee );
			}
		}

		/// <summary>
		/// Returns null when no fee has this id.
		/// </summary>
		public static Fee GetFeeFromFeeID( long feeID )
		{
			foreach( Fee fee in Fees )
			{
				if( fee.Id == feeID )
				{
					return fee;
				}
			}
			return null;
		}

		/// <summary>
		/// Trims both sides and lowercases them before comparing, so " CopyFee " matches "copyfee".
		/// </summary>
		public static Fee GetFeeByProgramControl( string programControl )
		{
			foreach( Fee fee in Fees )
			{
				if( fee.ProgramControl.NullSafeTrim().ToLower() == programControl.NullSafeTrim().ToLower() )
				{
					return fee;
				}
			}
			return null;
		}

		/// <summary>
		/// Matches on the enum member's name, so OverageShortage.CopyFee looks for the program
		/// control "CopyFee", ignoring case.
		/// </summary>
		public static Fee GetFeeByProgramControl( OverageShortage programControl )
		{
			return GetFeeByProgramControl( programControl.ToString() );
		}

		/// <summary>
		/// These helpers each bind one OverageShortage member and return null when that fee is not
		/// configured; the Is...Missing checks below rely on that.
		/// </summary>
		public static Fee GetCheckRefundFee()
		{
			return GetFeeByProgramControl( OverageShortage.CheckRefundFee );
		}

		public static Fee GetCheckRefundWritingFee()
		{
			return GetFeeByProgramControl( OverageShortage.CheckRefundWritingFee );
		}

		public static Fee GetOverPaymentFee()
		{
			return GetFeeByProgramControl( OverageShortage.OverPaymentFee );
		}

		public static Fee GetCashRefundFee()
		{
			return GetFeeByProgramControl( OverageShortage.CashRefundFee );
		}

		public static Fee GetEscrowRefundFee()
		{
			return GetFeeByProgramControl( OverageShortage.ESCROWDEPOSITREFUNDFEE );
		}

		public static Fee GetCopyFee()
		{
			return GetFeeByProgramControl( OverageShortage.CopyFee );
		}

		public static PaymentType GetPaymentTypeById( long Id )
		{
			foreach( PaymentType pt in PaymentTypes )
			{
				if( pt.Id == Id )
				{
					return pt;
				}
			}
			return null;
		}

		/// <summary>
		/// Uses the same trimmed, case-insensitive match as the fee lookup.
		/// </summary>
		public static PaymentType GetPaymentTypeByProgramControl( string programControl )
		{
			foreach( PaymentType pt in PaymentTypes )
			{
				if( pt.ProgramControl.NullSafeTrim().ToLower() == programControl.NullSafeTrim().ToLower() )
				{
					return pt;
				}
			}
			return null;
		}

		public static PaymentType GetPaymentTypeByProgramControl( OverageShortage programControl )
		{
			return GetPaymentTypeByProgramControl( programControl.ToString() );
		}

		public static PaymentType GetShortagePayment()
		{
			return GetPaymentTypeByProgramControl( OverageShortage.ShortagePayment );
		}

		public static PaymentType GetCashRefundPayment()
		{
			return GetPaymentTypeByProgramControl( OverageShortage.CashRefundPayment );
		}

		/// <summary>
		/// Returns the first escrow payment in the receipt's order, or null when there is none.
		/// </summary>
		public static ReceiptPayment GetEscrowPaymentOnReceipt( ReceiptPostParams entity )
		{
			foreach( ReceiptPayment rp in entity.Receipt.ReceiptPayments )
			{
				if( FeeCalculation.IsPaymentEscrow( rp ) )
				{
					return rp;
				}
			}
			return null;
		}

		public static PaymentType GetEscrowRefundPayment()
		{
			return GetPaymentTypeByProgramControl( OverageShortage.Escrow );
		}

		/// <summary>
		/// The fee comes from the program control lookup, so the caller must make sure that fee
		/// exists, for example with the Is...Missing checks.
		/// </summary>
		public static void AddAndCalculateFeeToCase( OverageShortage programControl, Case caseitem )
		{
			Fee fee		= GetFeeByProgramControl( programControl );
			AddAndCalculateFeeToCase( fee, caseitem );
		}

		/// <summary>
		/// The CaseFee joins the case's fee list before its variables are filled, so "fee:"
		/// variables that scan caseitem.CaseFees see it. The calculation runs last, on the filled
		/// values.
		/// </summary>
		public static void AddAndCalculateFeeToCase( Fee fee, Case caseitem )
		{
			CaseFee casefee		= GetCaseFeeFromFee( fee );
			caseitem.CaseFees.Add( casefee );
			UpdateFeeVariables( caseitem, casefee );
			FeeCalculator.Calculate( casefee as IFeeHeader );
		}

		public static bool ShouldWaiveFee( CaseFee caseFee, Case caseitem )
		{
			Fee fee = FeeCalculation.GetFeeFromFeeID( caseFee.FeeId.GetValueOrDefault( 0 ) );
			return false;
		}

		public static void UpdateCaseFees( Case caseitem )
		{
			foreach( CaseFee fee in caseitem.CaseFees )
			{
				UpdateCaseFee( caseitem, fee );
			}
		}

		/// <summary>
		/// A fee is left untouched as soon as any of its disbursements has a positive AmountPaid.
		/// Otherwise its variables are refreshed and it is recalculated.
		/// </summary>
		public static void UpdateCaseFee( Case caseitem, CaseFee caseFee )
		{
			foreach( CaseFeeDisbursement cfd in caseFee.CaseFeeDisbursements )
			{
				if( cfd.AmountPaid > decimal.Zero )
				{
					// Can't update this fee, since it already has money against it
					return;
				}
			}
			UpdateFeeVariables( caseitem, caseFee );
			FeeCalculator.Calculate( caseFee as IFeeHeader );
			ShouldWaiveFee( caseFee, caseitem );
		}

		/// <summary>
		/// Fills only disbursements that have no formula, are not overridden and name a variable. A
		/// name starting with "fee:" sums the TotalAmount of this case's fees whose program control
		/// matches the rest of the name. "FeeDate" takes the CaseFee's date. Any other name reads
		/// the public Case property with exactly that name.
		/// </summary>
		public static void UpdateFeeVariables( Case caseitem, CaseFee caseFee )
		{
			foreach( CaseFeeDisbursement cfd in caseFee.CaseFeeDisbursements )
			{
				if( cfd.FormulaFunction.IsEmpty() &&
					!cfd.Overriden &&
					!cfd.VariableName.IsEmpty() )
				{
					string variableName = cfd.VariableName.NullSafeTrim();
					object variableValue = null;						
					bool isFeeVariable = false;

					// Left(4) on the lowercased name makes the prefix test ignore case, so
					// "Fee:Filing" and "FEE:Filing" both count as fee references.
					if( variableName.ToLower().Left( 4 ) == "fee:" ) 
					{
						isFeeVariable = true;
					}

					if( isFeeVariable )
					{
						// The name must split into exactly two parts. "fee:a:b" gives three parts,
						// so variableNameOnly stays empty and BaseValue keeps its old value.
						string[] parts = variableName.Split( ':' );
						string variableNameOnly = "";

						if( parts != null &&
							parts.Length == 2 )
						{
							variableNameOnly = parts[1].NullSafeTrim();
						}

						if( !variableNameOnly.IsEmpty() )
						{
							// Reset before summing so a rerun does not add to the previous total.
							// With no matching case fee the result is zero; two matches with
							// totals 10 and 15 give 25.
							cfd.BaseValue = decimal.Zero;
							foreach( CaseFee existingcf in caseitem.CaseFees )
							{
								if( existingcf.ProgramControl.NullSafeTrim().ToLower() == variableNameOnly.ToLower() )
								{
									// Recalculates the referenced fee first so its current
									// TotalAmount is added. A referenced fee that already has
									// payments is left as it is and contributes its stored total.
									UpdateCaseFee( caseitem, existingcf );
									cfd.BaseValue = cfd.BaseValue + existingcf.TotalAmount;
								}
							}
						}
					}
					else
					{
						if( variableName == "FeeDate" )
						{
							// A null FeeDate becomes DateTime.MinValue here and is then raised to
							// the fixed floor date below.
							cfd.DateVariable = caseFee.FeeDate.GetValueOrDefault();
							if( cfd.DateVariable < new DateTime( 2000, 1, 1 ) )
							{
								cfd.DateVariable = new DateTime( 2000, 1, 1 );
							}
						}
						else
						{
							// The property name must match exactly, including case. If no property
							// matches, the disbursement keeps its earlier values.
							// Convert.ToDecimal turns a null property value into 0, and
							// Convert.ToDateTime turns null into DateTime.MinValue, which the
							// floor then raises.
							PropertyInfo[] props = typeof( Case ).GetProperties();
							foreach( PropertyInfo prop in props )
							{
								if( prop.Name.NullSafeTrim() == variableName )
								{
									variableValue = prop.GetValue( caseitem, null );
									if( cfd.VariableType == FeeDisbursementVariableType.Decimal )
									{
										cfd.BaseValue = Convert.ToDecimal( variableValue );
										break;
									}
									else
									{
										cfd.DateVariable = Convert.ToDateTime( variableValue );
										if( cfd.DateVariable < new DateTime( 2000, 1, 1 ) )
										{
											cfd.DateVariable = new DateTime( 2000, 1, 1 );
										}
										break;
									}
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// As a side effect, replaces this thread's PaymentFee with the fee for the pool type.
		/// </summary>
		public static bool UsesAdjustedPoolDays( long poolTypeID )
		{
			FeeCalculation.SetPaymentFee( poolTypeID );
			return FeeCalculation.PaymentFee != null && FeeCalculation.PaymentFee.UsesAdjustedPoolDays;
		}

		public static bool UsesAdjustedPanelDays( long poolTypeID )
		{
			FeeCalculation.SetPaymentFee( poolTypeID );
			return FeeCalculation.PaymentFee != null && FeeCalculation.PaymentFee.UsesAdjustedPanelDays;
		}

		/// <summary>
		/// PaymentFee is static state held per thread and is reset on every call. It stays null when the
		/// pool type is unknown or its fee is not in Fees.
		/// </summary>
		public static void SetPaymentFee( long poolTypeID )
		{
			FeeCalculation.PaymentFee = null;
			PoolType poolType = PoolTypes.FirstOrDefault
			(
				t => t.Id == poolTypeID
			);

			if( poolType != null &&
				poolType.Id == poolTypeID )
			{
				// A pool type with a null FeeId looks for a fee with Id 0. It gets that fee if one
				// exists, otherwise null.
				FeeCalculation.PaymentFee = Fees.FirstOrDefault
				(
					t => t.Id == poolType.FeeId.GetValueOrDefault()
				);
			}
		}

		/// <summary>
		/// PaymentFee is the Fee object held in Fees, so both the variable values and the
		/// calculation result are written onto that shared list entry. Callers read the outcome
		/// from PaymentFee after this returns.
		/// </summary>
		public static void UpdateFee( PoolJuror poolJuror, long poolTypeID )
		{
			FeeCalculation.SetPaymentFee( poolTypeID );
			// Stops when the pool type is unknown, has no matching fee, or resolves to a fee with
			// Id 0.
			if( FeeCalculation.PaymentFee == null ||
				FeeCalculation.PaymentFee.Id == 0 )
			{
				return;
			}

			FeeCalculation.UpdateFeeVariables( poolJuror, FeeCalculation.PaymentFee );
			FeeCalculator.Calculate( (IFeeHeader)FeeCalculation.PaymentFee );
		}

		/// <summary>
		/// Follows the same rules as the Case version but reads only PoolJuror properties by exact
		/// name. There is no "fee:" or "FeeDate" handling here.
		/// </summary>
		public static void UpdateFeeVariables( PoolJuror poolJuror, Fee fee )
		{
			foreach( FeeDisbursement fd in fee.FeeDisbursements )
			{
				if( fd.FormulaFunction.IsEmpty() &&
					!fd.Overriden &&
					!fd.VariableName.IsEmpty() )
				{
					string variableName = fd.VariableName.NullSafeTrim();
					object variableValue = null;						

					PropertyInfo[] props = typeof( PoolJuror ).GetProperties();
					foreach( PropertyInfo prop in props )
					{
						if( prop.Name.NullSafeTrim() == variableName )
						{
							variableValue = prop.GetValue( poolJuror, null );
							if( fd.VariableType == FeeDisbursementVariableType.Decimal )
							{
								fd.BaseValue = Convert.ToDecimal( variableValue );
								break;
							}
							else
							{
								fd.DateVariable = Convert.ToDateTime( variableValue );
								if( fd.DateVariable < new DateTime( 2000, 1, 1 ) )
								{
									fd.DateVariable = new DateTime( 2000, 1, 1 );
								}
								break;
							}
						}
					}
				}
			}
		}

		#endregion
		#region Settings

		public static List<Setting> Settings { get; set; }

		/// <summary>
		/// Matches the key after trimming and ignoring case, and returns the first match. A missing
		/// key returns an empty string.
		/// </summary>
		public static string GetSettingValue( string settingKey )
		{
			foreach( Setting setting in Settings )
			{
				if( StringExtensions.NullSafeTrim( setting.SettingKey ).ToLower() == StringExtensions.NullSafeTrim( settingKey ).ToLower() )
				{
					return setting.SettingValue;
				}
			}
			return "";
		}

		/// <summary>
		/// TryParse leaves 0 when parsing fails, so a missing or malformed setting reads as 0.
		/// Parsing uses the current culture.
		/// </summary>
		public static decimal GetSettingValueAsDecimal( string settingKey )
		{
			string settingValue = GetSettingValue( settingKey );

			decimal value = new decimal();
			decimal.TryParse( settingValue, out value );

			return value;
		}

		public static int GetSettingValueAsInt( string settingKey )
		{
			string settingValue = GetSettingValue( settingKey );

			int value = 0;
			// As with the decimal version, a missing or non-numeric setting yields 0.
			int.TryParse( settingValue, out value );

			return value;
		}

		public static decimal MinAllowedShortage()
		{
			return GetSettingValueAsDecimal("MinAllowedShortage");
		}

		public static decimal MaxAllowedShortage()
		{
			return GetSettingValueAsDecimal( "MaxAllowedShortage" );
		}

		public static decimal MaxCashRefundFromCheck()
		{
			return GetSettingValueAsDecimal( "MaxCashRefundFromCheck" );
		}

		public static int EscrowRefund()
        {
			return GetSettingValueAsInt( "EscrowRefund" );
		}

		public static decimal MaxOverageAmount()
		{
			return GetSettingValueAsDecimal("MaxOverageAmount");
		}

		public static decimal AutoRefundAmount()
		{
			return GetSettingValueAsDecimal( "AutoRefundAmount" );
		}

		public static decimal CheckRefundWritingFee()
		{
			return GetSettingValueAsDecimal( "CheckRefundWritingFee" );
		}

		/// <summary>
		/// Returns true only when the MaxAllowedShortage setting is positive and the amount does
		/// not exceed it. With a maximum of 5.00, an amount of 5.00 passes and 5.01 fails. A
		/// missing setting reads as 0, so no shortage is ever in range.
		/// </summary>
		public static bool ShortageInRange( decimal shortageAmount )
		{
			if( shortageAmount <= FeeCalculation.MaxAllowedShortage() && FeeCalculation.MaxAllowedShortage() > 0.00M )
			{
				return true;
			}
			return false;
		}

		public static bool DoesOutofRangeShortageExist( ReceiptPostParams entity )
		{
			if( entity.HasShortage() && 
				!ShortageInRange( entity.ShortageAmount() ) )
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Shortages count as allowed exactly when the maximum setting is positive.
		/// </summary>
		public static bool AreShortagesAllowed()
		{
			if( FeeCalculation.MaxAllowedShortage() > 0.00M )
			{
				return true;
			}
			return false;
		}

		public static bool AreMinShortagesAllowed()
		{
			if( FeeCalculation.MinAllowedShortage() > 0.00M )
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// The Is...Missing checks report true when the matching configured payment type or fee
		/// lookup returns null.
		/// </summary>
		public static bool IsShortagePaymentMissing()
		{
			Jury.Domain.Entities.PaymentType shortagePayment = FeeCalculation.GetShortagePayment();
			return ( shortagePayment == null );
		}

		public static bool IsCashRefundPaymentMissing()
		{
			Jury.Domain.Entities.PaymentType cashRefundPayment = FeeCalculation.GetCashRefundPayment();
			return ( cashRefundPayment == null );
		}

		public static bool IsCheckRefundFeeMissing()
		{
			Fee checkRefundFee = FeeCalculation.GetCheckRefundFee();
			return ( checkRefundFee == null );
		}

		public static bool IsCheckRefundWritingFeeMissing()
		{
			Fee checkRefundWritingFee = FeeCalculation.GetCheckRefundWritingFee();
			return ( checkRefundWritingFee == null );
		}

		public static bool IsOverPaymentFeeMissing()
		{
			Fee overPaymentFee = FeeCalculation.GetOverPaymentFee();
			return ( overPaymentFee == null );
		}

		public static bool IsCashRefundFeeMissing()
		{
			Fee cashRefundFee = FeeCalculation.GetCashRefundFee();
			return ( cashRefundFee == null );
		}

		/// <summary>
		/// Returns true for an overpayment that is kept as an overage: positive, below
		/// AutoRefundAmount, with neither refund approved. With AutoRefundAmount 10, an overpayment
		/// of 3 qualifies; 10 goes to a check refund instead.
		/// </summary>
		public static bool IsOverage( ReceiptPostParams entity )
		{
			return entity.OverPaymentAmount() > decimal.Zero &&
                entity.OverPaymentAmount() < AutoRefundAmount() &&
				!entity.ApproveCheckRefund &&
				!entity.ApproveEscrowRefund;
		}

		/// <summary>
		/// An approved check refund makes this true regardless of amount. Without approval, any
		/// overpayment at or above AutoRefundAmount qualifies unless an escrow refund is approved.
		/// An AutoRefundAmount of 0 sends every positive overpayment here.
		/// </summary>
		public static bool IsCheckRefund( ReceiptPostParams entity )
		{
			return 
			(
				(
					entity.OverPaymentAmount() > decimal.Zero && 
					!entity.ApproveEscrowRefund &&
					entity.OverPaymentAmount() >= AutoRefundAmount()
				) ||
				entity.ApproveCheckRefund
			);
		}

		public static bool IsEscrowRefund( ReceiptPostParams entity )
		{
			return entity.OverPaymentAmount() > decimal.Zero && entity.ApproveEscrowRefund;
		}

		/// <summary>
		/// Each guard can reject the refund. Cash back needs a positive overpayment that is no
		/// larger than both MaxCashRefundFromCheck and the receipt's check total. With checks of 50
		/// and a maximum of 20, an overpayment of 15 passes and 25 fails. fullCheck additionally
		/// requires CashBackFromChecksApproved.
		/// </summary>
		public static bool IsCashRefund( ReceiptPostParams entity, bool fullCheck )
		{
			if( entity.ApproveCheckRefund )
			{
				return false;
			}
			if( fullCheck && !entity.CashBackFromChecksApproved )
			{
				return false;
			}
			if( entity.OverPaymentAmount() > MaxCashRefundFromCheck() )
			{
				return false;
			}
			if( entity.OverPaymentAmount() > TotalReceiptCheckPayments( entity ) )
			{
				return false;
			}
			if( entity.OverPaymentAmount() <= decimal.Zero )
			{
				return false;
			}
			if( TotalReceiptCheckPayments( entity ) <= decimal.Zero )
			{
				return false;
			}

			return true;
		}

		/// <summary>
		/// Sums only check payments that have an amount; payments with a null amount are skipped.
		/// </summary>
		public static decimal TotalReceiptCheckPayments( ReceiptPostParams entity )
		{
			decimal amount = decimal.Zero;
			foreach( ReceiptPayment rp in entity.Receipt.ReceiptPayments )
			{
				if( rp.PaymentAmount != null &&
					IsPaymentCheck( rp ) )
				{
					amount += rp.PaymentAmount.Value;
				}
			}
			return amount;
		}

		public static decimal TotalReceiptCashPayments( ReceiptPostParams entity )
		{
			decimal amount = decimal.Zero;
			foreach( ReceiptPayment rp in entity.Receipt.ReceiptPayments )
			{
				if( rp.PaymentAmount != null &&
					IsPaymentCash( rp ) )
				{
					amount += rp.PaymentAmount.Value;
				}
			}
			return amount;
		}
		public static decimal TotalReceiptEscrowAll( ReceiptPostParams entity )
		{

            return TotalReceiptEscrowPayments( entity ) + TotalReceiptEscrowFees( entity );
		}

		public static bool IsFeeEscrowRefundDeposit( CaseFee fee )
		{
			return CheckFeeType( fee, FeeProgramControl.ESCROWDEPOSITREFUNDFEE.ToString() );
		}

		/// <summary>
		/// Returns false when FeeId is null; otherwise defers to the id-based overload.
		/// </summary>
		public static bool CheckFeeType( CaseFee fee, string feeType )
		{
			if( fee.FeeId != null )
			{
				return CheckFeeType( fee.FeeId.Value, feeType );
			}
			return false;
		}

		/// <summary>
		/// Returns false for an id of zero or less, an id not in Fees, or a program control that
		/// differs after trimming and ignoring case.
		/// </summary>
		public static bool CheckFeeType( long feeTypeId, string feeType )
		{
			Fee paymentType = null;
			if( feeTypeId > 0 )
			{
				paymentType = GetFeeFromFeeID( feeTypeId );
			}
			
			if( paymentType != null &&
				paymentType.ProgramControl.NullSafeTrim().ToLower() == feeType.NullSafeTrim().ToLower() )
			{
				return true;
			}

			return false;
		}

		public static decimal TotalReceiptEscrowFees( ReceiptPostParams entity )
		{
			decimal amount = decimal.Zero;
			foreach( Case c in entity.Cases )
			{
				foreach( CaseReceipt cr in c.CaseReceipts.Where( t => t.ReceiptId == entity.Receipt.Id  ) )
				{
					foreach( CaseReceiptFee crf in cr.CaseReceiptFees )
					{
						foreach( CaseFee cf in c.CaseFees.Where( t => t.Id == crf.CaseFeeId ) )
						{

						}
					}
				}
			}
			return amount * decimal.MinusOne;
		}

		public static decimal TotalReceiptEscrowPayments( ReceiptPostParams entity )
		{
			decimal amount = decimal.Zero;
			foreach( ReceiptPayment rp in entity.Receipt.ReceiptPayments )
			{
				if( rp.PaymentAmount != null &&
					IsPaymentEscrow( rp ) )
				{
					amount += rp.PaymentAmount.Value;
				}
			}
			return amount;
		}

		public static decimal TotalReceiptDeferredPayments( ReceiptPostParams entity )
		{
			decimal amount = decimal.Zero;
			foreach( ReceiptPayment rp in entity.Receipt.ReceiptPayments )
			{
				if( rp.PaymentAmount != null &&
					IsPaymentDeferred( rp ) )
				{
					amount += rp.PaymentAmount.Value;
				}
			}
			return amount;
		}

		public static bool CheckPaymentType( ReceiptPayment payment, string paymentType )
		{
			if( payment.PaymentTypeId != null )
			{
				return CheckPaymentType( payment.PaymentTypeId.Value, paymentType );
			}
			return false;
		}

		/// <summary>
		/// Uses the same rules as CheckFeeType, applied to PaymentTypes.
		/// </summary>
		public static bool CheckPaymentType( long paymentTypeId, string paymentType )
		{
			PaymentType paymentTypeItem = null;
			if( paymentTypeId > 0 )
			{
				paymentTypeItem = GetPaymentTypeById( paymentTypeId );
			}
			
			if( paymentTypeItem != null &&
                paymentTypeItem.ProgramControl.NullSafeTrim().ToLower() == paymentType.NullSafeTrim().ToLower() )
			{
				return true;
			}

			return false;
		}

		public static bool IsPaymentCash( ReceiptPayment payment )
		{
			return CheckPaymentType( payment, "cash" );
		}

		public static bool IsPaymentCheck( ReceiptPayment payment )
		{
			return CheckPaymentType( payment, "check" );
		}

		/// <summary>
		/// Credit covers both the "credit" and "creditonline" program controls.
		/// </summary>
		public static bool IsPaymentCredit( ReceiptPayment payment )
		{
			return CheckPaymentType( payment, "credit" ) || CheckPaymentType( payment, "creditonline" );
		}

		public static bool IsPaymentEscrow( ReceiptPayment payment )
		{
			return CheckPaymentType( payment, "escrow" );
		}

		public static bool IsPaymentDeferred( ReceiptPayment payment )
		{
			return CheckPaymentType( payment, "deferred" );
		}

		/// <summary>
		/// Returns the part of the overpayment that cash can cover, which is the smaller of the
		/// two. With cash of 30, an overpayment of 12 gives 12 and an overpayment of 40 gives 30.
		/// </summary>
		public static decimal CashOverpaymentAmount( ReceiptPostParams entity )
		{
			decimal cashPayments = TotalReceiptCashPayments( entity );
			if( entity.OverPaymentAmount() >= cashPayments )
			{
				return cashPayments;
			}
			else
			{
				return entity.OverPaymentAmount();
			}
		}

		/// <summary>
		/// Works like CashOverpaymentAmount but is capped by the receipt's escrow payments.
		/// </summary>
		public static decimal EscrowOverpaymentAmount( ReceiptPostParams entity )
		{
			decimal escrowPayments = TotalReceiptEscrowPayments( entity );
			if( entity.OverPaymentAmount() >= escrowPayments )
			{
				return escrowPayments;
			}
			else
			{
				return entity.OverPaymentAmount();
			}
		}

		/// <summary>
		/// Records each positive cash payment's original amount as tendered, lowers the amount by
		/// the cash share of the overpayment, and stores the difference as change. Example: cash of
		/// 100 with an overpayment of 12 becomes 88 with 12 change. CashOverpaymentAmount is
		/// evaluated again for each payment, after earlier cash payments have already been lowered.
		/// </summary>
		public static void AdjustCashTenderedAmount( ReceiptPostParams entity )
		{
			foreach( ReceiptPayment rp in entity.Receipt.ReceiptPayments )
			{
				if( IsPaymentCash( rp ) )
				{
					if( rp.PaymentAmount != null && 
						rp.PaymentAmount > decimal.Zero )
					{
						rp.PaymentAmountTendered = rp.PaymentAmount;
						decimal newAmount = rp.PaymentAmount.Value - CashOverpaymentAmount( entity );
						// If the reduction would go negative, the payment keeps its full amount
						// and the change becomes zero.
						if( newAmount < decimal.Zero )
						{
							newAmount = rp.PaymentAmount.Value;
						}
						rp.PaymentAmount = newAmount;
						rp.Change = rp.PaymentAmountTendered - rp.PaymentAmount;
						// The "c" format writes the change in the current culture's currency
						// format.
						rp.ReferenceNumber = "Return " + rp.Change.Value.ToString( "c" ) + " in change";
					}
				}
			}
		}

		/// <summary>
		/// Does nothing when the receipt has no fees. Otherwise lowers each positive escrow payment
		/// by the escrow share of the overpayment, keeping the full amount when the result would be
		/// negative.
		/// </summary>
		public static void AdjustEscrowAmount( ReceiptPostParams entity )
		{
			if( entity.TotalFees() == 0 )
			{
				return;
			}

			decimal overpaymentAmount = entity.OverPaymentAmount();
			foreach( ReceiptPayment rp in entity.Receipt.ReceiptPayments )
			{
				if( IsPaymentEscrow( rp ) )
				{
					if( rp.PaymentAmount != null && 
						rp.PaymentAmount > decimal.Zero )
					{
						decimal newAmount = rp.PaymentAmount.Value - EscrowOverpaymentAmount( entity );
						if( newAmount < decimal.Zero )
						{
							newAmount = rp.PaymentAmount.Value;
						}
						rp.PaymentAmount = newAmount;
					}
				}
			}
		}


		public static bool DoesCashTenderedNeedAdjusting( ReceiptPostParams entity )
		{
			if( entity.HasOverage() && 
				TotalReceiptCashPayments( entity ) > decimal.Zero )
			{
				return true;
			}
			return false;
		}

		public static bool OverageAmountExceeded( ReceiptPostParams entity )
		{
			return entity.OverPaymentAmount() > MaxOverageAmount();
		}

		/// <summary>
		/// Validates the shortage first, then handles the overage. Cash tendered is adjusted only
		/// when the receipt has cash and fees and neither refund is approved. The maximum-overage
		/// check runs after the cash and escrow adjustments, so it reads OverPaymentAmount after
		/// those payment amounts have been lowered.
		/// </summary>
		public static void PrePost( ReceiptPostParams entity )
		{
			if( entity.HasShortage() )
			{
				ProcessShortage( entity );
			}

			if( entity.HasOverage() )
			{
				if( TotalReceiptCashPayments( entity ) > decimal.Zero && 
					!entity.ApproveCheckRefund &&
					!entity.ApproveEscrowRefund &&
					entity.TotalFees() > decimal.Zero )
				{
					AdjustCashTenderedAmount( entity );
				}
				AdjustEscrowAmount( entity );
				if( entity.OverPaymentAmount() > MaxOverageAmount() && 
					TotalReceiptEscrowPayments( entity ) == decimal.Zero &&
					entity.TotalFees() > decimal.Zero )
				{
					// Payment amounts lowered above stay lowered when this throws.
					throw new Exception( "Over Payment Exceeds Maximum Allowed" );
				}
				
				ProcessOverage( entity );
			}
		}

		/// <summary>
		/// Only validates and adds nothing to the receipt. It throws when the shortage is out of
		/// range, or when it is in range but no shortage payment type is configured.
		/// </summary>
		public static void ProcessShortage( ReceiptPostParams entity )
		{
			if( FeeCalculation.ShortageInRange( entity.ShortageAmount() ) )
			{
				Jury.Domain.Entities.PaymentType shortagePayment = FeeCalculation.GetShortagePayment();
				if( shortagePayment == null )
				{
					throw new Exception( "Shortage Payment Missing" );
				}
			}
			else
			{
				throw new Exception( "Shortage Amount exceeds limit" );
			}
		}


		/// <summary>
		/// The four cases are tested in sequence rather than as alternatives. Each is evaluated
		/// against the entity's state at the time of its test, after any fees added by the earlier
		/// handlers.
		/// </summary>
		public static void ProcessOverage( ReceiptPostParams entity )
		{
			if( FeeCalculation.IsCashRefund( entity, true ) )
			{
				ProcessCashRefund( entity );
			}
			 
			if( FeeCalculation.IsOverage( entity ) )
			{
				ProcessOverPayment( entity );
			}
			 
			if( IsCheckRefund( entity ) )
			{
				ProcessCheckRefund( entity );
			}

			if( IsEscrowRefund( entity ) )
			{
				ProcessEscrowRefund( entity );
			}
		}

		/// <summary>
		/// Sets the overpayment fee to the refund amount and the cash refund fee's first
		/// disbursement base to its negative before adding both. An overpayment of 15 gives 15 and
		/// -15. Both Fee objects come from Fees, so these writes change the shared entries.
		/// </summary>
		public static void ProcessCashRefund( ReceiptPostParams entity )
		{
			 Jury.Domain.Entities.PaymentType cashRefundPayment = FeeCalculation.GetCashRefundPayment();
			 if( cashRefundPayment == null )
			 {
				throw new Exception( "Cash Refund Payment Missing" );
			 }
			 decimal refundAmount = entity.OverPaymentAmount();
			 
			 Fee fee_overpayment = FeeCalculation.GetOverPaymentFee();
			 Fee fee_cashRefund	 = FeeCalculation.GetCashRefundFee();

			 if( fee_overpayment == null ) throw new Exception( "overPaymentFee missing" );
			 if( fee_cashRefund  == null ) throw new Exception( "cashRefundFee missing" );
			 
			 ( (IFeeHeader)fee_overpayment ).ChangeFee( refundAmount, true );
			 entity.AddFee( fee_overpayment );
			 // ElementAt(0) needs the cash refund fee to have at least one disbursement.
			 fee_cashRefund.FeeDisbursements.ElementAt( 0 ).BaseValue = decimal.MinusOne * refundAmount;
			 entity.AddFee( fee_cashRefund );
		}

		/// <summary>
		/// Follows the same pattern as the cash refund, using the escrow refund payment type and
		/// the escrow deposit refund fee.
		/// </summary>
		public static void ProcessEscrowRefund( ReceiptPostParams entity )
		{
			 Jury.Domain.Entities.PaymentType escrowPayment = FeeCalculation.GetEscrowRefundPayment();
			 if( escrowPayment == null )
			 {
				throw new Exception( "Escrow Payment Missing" );
			 }
			 decimal refundAmount = entity.OverPaymentAmount();

			 Fee fee_overpayment = FeeCalculation.GetOverPaymentFee();
			 Fee fee_escrowRefund = FeeCalculation.GetEscrowRefundFee();

			 if( fee_overpayment == null ) throw new Exception( "overPaymentFee missing" );
			 if( fee_escrowRefund  == null ) throw new Exception( "EscrowDepositRefundFee missing" );

			( (IFeeHeader)fee_overpayment ).ChangeFee( refundAmount, true );
			 entity.AddFee( fee_overpayment );
			fee_escrowRefund.FeeDisbursements.ElementAt( 0 ).BaseValue = decimal.MinusOne * refundAmount;
			 entity.AddFee( fee_escrowRefund );
		}

		/// <summary>
		/// When the writing fee is waived, a check refund is approved, or escrow was paid, the
		/// whole overpayment goes to the check refund and the writing fee is zero. Otherwise the
		/// setting is split out: an overpayment of 40 with a setting of 5 gives a refund of 35 and
		/// a writing fee of 5.
		/// </summary>
		public static void ProcessCheckRefund( ReceiptPostParams entity )
		{
			Fee fee_checkRefund		  = FeeCalculation.GetCheckRefundFee();
			Fee fee_checkRefundWriting= FeeCalculation.GetCheckRefundWritingFee();

			if( fee_checkRefund == null )        throw new Exception( "checkRefundFee missing" );
			if( fee_checkRefundWriting == null ) throw new Exception( "checkRefundWritingFee missing" );

			if( entity.WaiveCheckWritingFee || entity.ApproveCheckRefund || TotalReceiptEscrowPayments( entity ) != decimal.Zero )
			{
				( (IFeeHeader)fee_checkRefund ).ChangeFee( entity.OverPaymentAmount(), true );
				entity.AddFee( fee_checkRefund );
                ( (IFeeHeader)fee_checkRefundWriting ).ChangeFee( decimal.Zero, true );
				entity.AddFee( fee_checkRefundWriting );
			}
			else
			{
				( (IFeeHeader)fee_checkRefund ).ChangeFee( entity.OverPaymentAmount() - FeeCalculation.CheckRefundWritingFee(), true );
				entity.AddFee( fee_checkRefund );
                ( (IFeeHeader)fee_checkRefundWriting ).ChangeFee( FeeCalculation.CheckRefundWritingFee(), true );
				entity.AddFee( fee_checkRefundWriting );
			}
		}

		/// <summary>
		/// Records the whole overpayment as one overpayment fee on the receipt.
		/// </summary>
		public static void ProcessOverPayment( ReceiptPostParams entity )
		{
			 Fee fee_overpayment = FeeCalculation.GetOverPaymentFee();
			 if( fee_overpayment == null ) throw new Exception( "OverPaymentFee missing" );
			 
			( (IFeeHeader)fee_overpayment ).ChangeFee( entity.OverPaymentAmount(), true );
			 entity.AddFee( fee_overpayment );
		}
		#endregion
	}
}
