/*
 * Turns the rights a user holds into token data and checks them on requests. GetRights walks every
 * RightConstants member marked with WebRightAttribute, and AddClaims and AddProperties ask the
 * permission service about each one, storing the answer under the right's name as a claim on the
 * identity or as a property returned to the client.
 */
using System;
using System.Collections.Generic;
using System.Security.Claims;
using System.Web;
using Jury.Domain.Entities;
using Jury.ServiceAgent;
using Microsoft.Owin.Security;

namespace Jury.Web.Provider
{
    public static class Rights
    {
        private static void GetRights(Action<RightConstants> action)
        {
            foreach (RightConstants right in Enum.GetValues(typeof(RightConstants)))
            {
                // Members without WebRightAttribute are skipped, so only web rights reach claims
                // and properties.
                if (typeof(RightConstants).GetMember(right.ToString())[0].GetCustomAttributes(typeof(WebRightAttribute), false).Length == 0)
                {
                    continue;
                }

                action?.Invoke(right);
            }
        }

        public static void AddClaims(ClaimsIdentity identity, long userid)
        {
            GetRights(right =>
            {
                AddClaim(right, identity, userid);
            });
        }

        public static void AddProperties(AuthenticationProperties props, long userid)
        {
            GetRights(right =>
            {
                AddProperty(right, props, userid);
            });
        }

        private static void AddClaim(RightConstants right, ClaimsIdentity identity, long userid)
        {
            identity.AddClaim(new Claim(right.ToString(), ServiceLocator.PermissionService.DoesHavePermission(right.ToString(), userid).ToString()));
        }

        private static void AddProperty(RightConstants right, AuthenticationProperties props, long userid)
        {
            // Stored as lower-case "true" or "false", while claims keep bool.ToString's "True" or
            // "False"; Dictionary.Add throws if the key is already present.
            props.Dictionary.Add(right.ToString(), ServiceLocator.PermissionService.DoesHavePermission(right.ToString(), userid).ToString().ToLower());
        }

        /// <summary>
        /// Null Rights means no requirement; otherwise the first right failing ClaimValid returns
        /// false.
        /// </summary>
        public static bool CheckAuthorizeRights(ClaimsAuthorize authorize, ClaimsIdentity claimsIdentity)
        {
            if (authorize.Rights != null)
            {
                foreach (RightConstants right in authorize.Rights)
                {
                    if (ClaimsAuthorize.ClaimValid(claimsIdentity, right.ToString()) == false)
                    {
                        return false;
                    }
                }
            }
            return true;
        }

    }
}
