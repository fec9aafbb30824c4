/*
 * Produces a comma-separated list of random seeds. The RandomSeeds setting sets how many there
 * are, and each one comes from the operating system's cryptographic random number generator.
 * Settings are read from the setting repository once, on first use, and cached for the life of the
 * instance, so Init must run before the first GetSeeds call.
 */
using System;
using Jury.Domain.Entities;
using Jury.Domain.Repositories;
using System.Security.Cryptography; 
using RandomOps;

namespace Jury.Application.Custom
{
	/// <summary>
	/// Represents the offering of services relating to generating Random Seeds for other services
	/// </summary>
	public class RandomService : IRandomService 
	{
		private ISettingRepository _settingRepository;
		private long _loggedinUserId;
		private Setting.Retriever _settings;
		private static System.Random _rnd;

		public RandomService(ISettingRepository settingRepository)
		{
			_settingRepository = settingRepository;
		}

		public void Init(long loggedinUserId)
		{
			_loggedinUserId = loggedinUserId;
			_settingRepository.Init(loggedinUserId);
		}

		/// <summary>
		/// Loaded lazily and never refreshed, so this instance does not see setting changes made
		/// after the first read.
		/// </summary>
		private Setting.Retriever Settings
		{
			get
			{
				if (_settings == null)
				{
					_settings = new Setting.Retriever(_settingRepository.GetAll());
				}
				return _settings;
			}
		}


		public Seeds GetSeeds()
		{
			Seeds response = new Seeds();
			var code = "";
			// With RandomSeeds set to 3, the result looks like "123,456,789"; a count of zero or
			// less yields an empty string.
			for (int i = 0; i < Settings.RandomSeeds; i++)
            {
				if (code.Length > 0)
					code += ",";
				code += GetRandomSeed().ToString();
			}
            
			response.SeedList = code;
			return response;
		}

		 

		// use the native cryptographic random number generator
		public uint GetRandomSeed()
		{ 
			// Four random bytes are read and converted using the platform's byte order, giving a
			// value that can fall anywhere in the full uint range.
			byte[] randomNumber = new byte[sizeof(uint)];
			RNGCryptoServiceProvider rand = new RNGCryptoServiceProvider();
			rand.GetBytes(randomNumber);
			rand.Dispose();

			return BitConverter.ToUInt32(randomNumber, 0); 
		}

		private void Test()
        {
			MersenneTwister mt = new MersenneTwister(new uint[] { 291, 564, 837, 1110 });
			string s = "";
			for (int i = 0; i < 1000; i++)
			{
				s = s+ string.Format("{0,10:##########}", mt.Rand()) + " ";
				if (i % 5 == 4) s += "\n";
			}
		}

		private RanUInt32Array RandomFunc
		{
			get
			{
				if ((_randomFunc) == null)
				{
					_randomFunc = new KISS();
					// Seed with a bunch of random numbers
					_seeds = SeedFromRandomORG(_randomFunc);
				}
				return _randomFunc;
			}
		}

		private RanUInt32Array _randomFunc = null;
		private uint[] _seeds = null;
		private bool _failedToSeed = false;

		private uint[] SeedFromRandomORG(RanUInt32Array rand)
		{
			RandomOps.Random rand1 = new Ran2();

			RandomDotOrg rdo =
				new RandomDotOrg(4 * Settings.RandomSeeds,
							// Use a local, different generator to
							// handle errors when reading RandomOrg,
							// if necessary
							rand1,
							4 * Settings.RandomSeeds);

			_failedToSeed = RandomDotOrg.FailedToSeed;

			return rand.Seed(rdo);
		}

	 
	}
}
