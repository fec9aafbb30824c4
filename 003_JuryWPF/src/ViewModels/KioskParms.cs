/*
 * Bundles a pool, its attendance and group, a check-in view model and a close flag into one
 * settable parameter object.
 */
using Jury.Domain.Entities;
using Jury.WPF.Views;
using System;
using System.Runtime.CompilerServices;

namespace Jury.WPF.ViewModels
{
    public class KioskParms
    {
        public Pool Pool { get; set; }
        public PoolAttendance PoolAttendance { get; set; }
        public PoolGroup PoolGroup { get; set; }
        public CheckInViewModel CheckinViewModel { get; set; }
        public Boolean AllowClose { get; set; }
    }
}
