/*
 * Answers whether a user holds a named right. It first resolves the name to a right id, then scans
 * every role for one that both lists the user and grants that right. Init must run first: it
 * stores the logged-in user id that the shorter overloads fall back to, and it prepares all three
 * repositories with that id.
 */
using Jury.Domain.Entities;
using Jury.Domain.Repositories;
using Jury.Application.Custom; 
using System.Collections.Generic;

namespace Jury.Application.Custom
{
	/// <summary>
	/// Represents the offering of services related to Permission.
	/// </summary>
	public class PermissionService : IPermissionService
	{
		
		private IUserRepository _userRepository;
		private IRightRepository _rightRepository;
		private IRoleRepository _roleRepository;
		private long _loggedinUserId; 

		public PermissionService(IUserRepository userRepository,
									IRightRepository rightRepository,
									IRoleRepository roleRepository)
		{
			_userRepository = userRepository;
			_rightRepository = rightRepository;
			_roleRepository = roleRepository;
		}

		public void Init(long loggedinUserId)
		{
			_loggedinUserId = loggedinUserId;
			_userRepository.Init(loggedinUserId);
			_rightRepository.Init(loggedinUserId);
			_roleRepository.Init(loggedinUserId);
		}
			   
		/// <summary>
		/// The enum member's name is used as the right name, so it must match a stored RightName
		/// after trimming and lowercasing.
		/// </summary>
		public bool DoesHavePermission(RightConstants permission)
		{
			return DoesHavePermission(permission.ToString());
		}

		public bool DoesHavePermission(string permission)
		{
			return DoesHavePermission(permission, _loggedinUserId);
		}



		public bool DoesHavePermission(string permission, long Login)
		{
			User u = _userRepository.ById(Login);
			List<Role> rl = _roleRepository.GetAll();

			long rightId = 0;

			foreach (Right r in _rightRepository.GetAll())
            {
                // Null names count as empty and the comparison ignores case and surrounding
                // spaces, so " Admin " matches "admin". The first match wins, and rightId stays 0
                // when no name matches.
                if ((r.RightName ?? "").Trim().ToLower() == (permission ?? "").Trim().ToLower()   ) 
                {
					rightId = r.Id;
					break;
                }
            }
            
			foreach (Role role in rl)
			{
				foreach(RoleUser ru in role.RoleUsers)
				{
					if(ru.UserId == u.Id)
					{
						foreach(RoleRight rr in role.RoleRights)
						{
							if(rr.RightId == rightId)
							{
								return true;
							}
						}
					}	
				}				
			}

			return false;
		}
	
	}
}
