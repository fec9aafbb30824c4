/*
 * Denies an authorize check when a cached setting holds one of the listed values.
 */
using System;
using System.Security.Claims;
using System.Web;
using FastMember;
using Jury.Domain.Entities;
using Microsoft.Owin.Security;

namespace Jury.Web.Provider
{
    public static class Settings
    {
        public static bool CheckSettings(ClaimsAuthorize authorize, ClaimsIdentity claimsIdentity)
        {
            if (authorize.Settings != null)
            {
                try
                {
                    var accessor = ObjectAccessor.Create(JuryCache.Settings);

                    foreach (var setting in authorize.Settings)
                    {
                        // Each entry has the form "Name|Value": the entry "X|True" denies access
                        // when setting X reads back as "True" through FastMember, and the first
                        // match returns false.
                        string[] temp = setting.Split('|');

                        if (Convert.ToString(accessor[temp[0]]) == temp[1])
                        {
                            return false;
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Any failure, such as an entry without '|' or an unknown setting name, is
                    // logged and denies access.
                    Startup.LogError(ex);
                    return false;
                }

            }
            return true;
        }

    }
}
