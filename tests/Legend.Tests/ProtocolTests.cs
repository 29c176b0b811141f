/*
 * Checks the network records by filling each public read-write property with sample values through
 * reflection, writing them to a GByteBuf, reading them back through GProtocolFactory and comparing
 * them field by field, including which field ids are marked. Sample and Fill build the values.
 * Bytes writes the frame the round trip reads: a presence bool, a short class id, then the body.
 * AssertSame walks records, maps and lists recursively. Further facts cover merging updates into a
 * live record with Replace and Remove, and saving records to the local key-value cache.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using com.tellaren.legend.net.protocol;
using g.net;
using g.save;
using g.utils;
using Xunit;

[Collection("Tables")]
public class ProtocolTests
{
	/// <summary>
	/// Small, large and negative values exercise the sign and width handling of int fields. The
	/// seed picks one of the five by modulo.
	/// </summary>
	private static readonly int[] IntSamples = { 100, -300, 100000, -100000, -5 };

	/// <summary>
	/// DeclaredOnly leaves out inherited properties, so only the record's own fields are set and
	/// compared.
	/// </summary>
	private static IEnumerable<PropertyInfo> Fields(Type type)
	{
		return type.GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly).Where(p => p.CanRead && p.CanWrite);
	}

	/// <summary>
	/// Values depend on the seed so neighbouring fields differ. Strings are null when seed % 3 == 2
	/// (seeds 2, 5, 8 and so on), each list gets a null second element, and nested records past
	/// depth 2 become null, which keeps self-referencing types finite.
	/// </summary>
	private static object Sample(Type type, int seed, int depth)
	{
		if (type == typeof(int)) return IntSamples[seed % IntSamples.Length];
		if (type == typeof(long)) return 5000000000L + seed;
		if (type == typeof(short)) return (short)(-200 - seed);
		if (type == typeof(byte)) return (byte)(200 + seed % 50);
		if (type == typeof(sbyte)) return (sbyte)(-3 - seed % 20);
		if (type == typeof(bool)) return true;
		if (type == typeof(float)) return 1.08f + seed;
		if (type == typeof(string)) return seed % 3 == 2 ? null : "名字" + seed;
		if (type == typeof(byte[])) return new byte[] { 1, 255, (byte)seed };
		if (type == typeof(sbyte[])) return new sbyte[] { -1, 7, (sbyte)seed };
		if (type == typeof(DateTime)) return new DateTime(2020, 1, 2, 3, 4, 5).AddSeconds(seed);
		if (typeof(GProtocolClass).IsAssignableFrom(type)) return depth > 2 ? null : Fill((GProtocolClass)Activator.CreateInstance(type), seed, depth + 1, true);
		if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
		{
			IList list = (IList)Activator.CreateInstance(type);
			list.Add(Sample(type.GetGenericArguments()[0], seed + 1, depth));
			list.Add(null);
			return list;
		}
		if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(Dictionary<,>))
		{
			IDictionary map = (IDictionary)Activator.CreateInstance(type);
			Type[] args = type.GetGenericArguments();
			// A null key sample falls back to "key". The second entry uses seed + 1 so the map
			// usually holds two keys, but bool keys always sample true, so the second entry
			// overwrites the first.
			map[Sample(args[0], seed, depth) ?? "key"] = Sample(args[1], seed + 1, depth);
			map[Sample(args[0], seed + 1, depth) ?? "key"] = Sample(args[1], seed + 2, depth);
			return map;
		}
		throw new NotSupportedException(type.Name);
	}

	/// <summary>
	/// With every false, only even-indexed properties are set, so roughly half stay unset and
	/// absent fields and cleared marks are exercised too. i counts all properties, so the choice
	/// follows declaration order.
	/// </summary>
	private static GProtocolClass Fill(GProtocolClass record, int seed, int depth, bool every)
	{
		int i = 0;
		foreach (PropertyInfo p in Fields(record.GetType()))
		{
			if (every || i % 2 == 0)
			{
				p.SetValue(record, Sample(p.PropertyType, seed + i, depth));
			}
			i++;
		}
		return record;
	}

	/// <summary>
	/// A null record writes only false. ReadBytes(WriteOffset()) returns everything written so far
	/// as one array.
	/// </summary>
	private static byte[] Bytes(GProtocolClass record)
	{
		GByteBuf buf = new GByteBuf();
		buf.WriteBool(record != null);
		if (record != null)
		{
			buf.WriteShort((short)record.cid());
			record.write(buf);
		}
		return buf.ReadBytes(buf.WriteOffset());
	}

	private static void AssertSame(object expected, object actual, string path)
	{
		if (expected is GProtocolClass || actual is GProtocolClass)
		{
			// Either both sides are present or both are null; a null nested record must stay null.
			Assert.True(expected != null && actual != null || expected == actual, path);
			if (expected == null) return;
			GProtocolClass e = (GProtocolClass)expected, a = (GProtocolClass)actual;
			Assert.Equal(e.GetType(), a.GetType());
			for (int fid = 1; fid <= e.maxFid(); fid++)
			{
				Assert.True(e.isMark(fid) == a.isMark(fid), path + " mark " + fid);
			}
			foreach (PropertyInfo p in Fields(e.GetType()))
			{
				AssertSame(p.GetValue(e), p.GetValue(a), path + "." + p.Name);
			}
		}
		else if (expected is IDictionary em)
		{
			IDictionary am = (IDictionary)actual;
			Assert.Equal(em.Count, am.Count);
			foreach (object key in em.Keys)
			{
				AssertSame(em[key], am[key], path + "[" + key + "]");
			}
		}
		else if (expected is IList el && !(expected is Array))
		{
			IList al = (IList)actual;
			Assert.Equal(el.Count, al.Count);
			for (int i = 0; i < el.Count; i++)
			{
				AssertSame(el[i], al[i], path + "[" + i + "]");
			}
		}
		else
		{
			// Equals covers scalars and strings, and the fallback compares byte and sbyte arrays
			// by content.
			Assert.True(Equals(expected, actual) || expected is IEnumerable x && actual is IEnumerable y && x.Cast<object>().SequenceEqual(y.Cast<object>()), path + ": " + expected + " != " + actual);
		}
	}

	[Fact]
	public void EveryRecordRoundTrips()
	{
		// Class ids 0 to 63 are probed and only those the factory can build are kept. Exactly 26
		// must exist, so adding or removing a record type changes this count.
		List<GProtocolClass> kinds = Enumerable.Range(0, 64).Select(cid => GProtocolFactory.newInstance(cid)).Where(r => r != null).ToList();
		Assert.Equal(26, kinds.Count);
		foreach (GProtocolClass kind in kinds)
		{
			foreach (bool every in new[] { true, false })
			{
				GProtocolClass sent = Fill((GProtocolClass)Activator.CreateInstance(kind.GetType()), 1, 0, every);
				GByteBuf buf = new GByteBuf(Bytes(sent));
				Assert.True(buf.ReadBool());
				GProtocolClass received = GProtocolFactory.newInstance(buf.ReadShort());
				received.read(buf);
				// No bytes may be left over, so read must consume exactly what write produced.
				Assert.Equal(0, buf.Available());
				AssertSame(sent, received, kind.GetType().Name + (every ? " full" : " half"));
				// Re-encoding what was read must give identical bytes, which catches fields that
				// compare equal but encode differently.
				Assert.Equal(Bytes(sent), Bytes(received));
			}
			GProtocolClass empty = (GProtocolClass)Activator.CreateInstance(kind.GetType());
			GProtocolClass back = (GProtocolClass)Activator.CreateInstance(kind.GetType());
			// Skip(3) drops the bool and short header so read sees only the body of a fresh
			// record, and afterwards every mark must still be clear.
			back.read(new GByteBuf(Bytes(empty).Skip(3).ToArray()));
			Assert.All(Enumerable.Range(1, back.maxFid()), fid => Assert.False(back.isMark(fid)));
		}
	}

	[Fact]
	public void ReplaceMergesListsMapsAndEmbeddedRecords()
	{
		// Replace2 merges the update in. lv, which the update never sets, stays 3. Items merge by
		// id: id 2 takes num 9 and id 3 is appended, giving nums 5, 9, 1. The map gains key 2 for
		// two keys in all, and the embedded playerFight changes only energy, keeping bestRanking
		// 7.
		PPlayer live = new PPlayer();
		live.lv = 3;
		live.items = new List<PItem> { new PItem { id = 1, num = 5 }, new PItem { id = 2, num = 1 } };
		live.gachaCount = new Dictionary<int, int> { { 1, 1 } };
		live.playerFight = new PPlayerFight { energy = 10, bestRanking = 7 };

		PPlayer update = new PPlayer();
		update.items = new List<PItem> { new PItem { id = 2, num = 9 }, new PItem { id = 3, num = 1 } };
		update.gachaCount = new Dictionary<int, int> { { 2, 4 } };
		update.playerFight = new PPlayerFight { energy = 4 };
		live.Replace2(update);

		Assert.Equal(3, live.lv);
		Assert.Equal(new[] { 5, 9, 1 }, live.items.Select(i => i.num));
		Assert.Equal(2, live.gachaCount.Count);
		Assert.Equal(4, live.playerFight.energy);
		Assert.Equal(7, live.playerFight.bestRanking);

		// Remove1 drops list entries whose id matches, leaving ids 2 and 3.
		PPlayer removed = new PPlayer();
		removed.items = new List<PItem> { new PItem { id = 1 } };
		live.Remove1(removed);
		Assert.Equal(new[] { 2, 3 }, live.items.Select(i => i.id));

		PPlayer copy = new PPlayer();
		// Replace1 instead takes the update's list reference as is, and leaves lv unmarked because
		// the update never set it.
		copy.Replace1(update);
		Assert.Same(update.items, copy.items);
		Assert.False(copy.HasLv());
	}

	[Fact]
	public void LocalCacheSavesAndLoadsRecords()
	{
		// A new temp folder on each run keeps earlier saves out of the load.
		SaveDataByKeyValue.SetSavePath(System.IO.Path.Combine(System.IO.Path.GetTempPath(), "legend-cache-" + Guid.NewGuid().ToString("N")));
		PLevel level = new PLevel();
		level.groupId = 7;
		level.endTime = 1600000000000L;
		PItem item = new PItem();
		item.id = 3;
		item.num = 12;
		// Records of different types saved under one key come back in order with their types, and
		// PLevel's unset point stays unmarked.
		ProtocolDataLocalCacheUtil.Save("levels", level, item);

		GProtocolClass[] loaded = ProtocolDataLocalCacheUtil.Load("levels");
		Assert.Equal(2, loaded.Length);
		Assert.Equal(1600000000000L, ((PLevel)loaded[0]).endTime);
		Assert.False(((PLevel)loaded[0]).HasPoint());
		Assert.Equal(12, ((PItem)loaded[1]).num);

		ProtocolDataLocalCacheUtil.Clear("levels");
		// After Clear, Load returns null rather than an empty array.
		Assert.Null(ProtocolDataLocalCacheUtil.Load("levels"));
	}
}
