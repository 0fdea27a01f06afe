/*
 * Turns the WWData game records into protobuf wire format and back through protobuf-net's
 * low-level ProtoWriter and ProtoReader. The TypeModel base asks GetKeyImpl for a type's key,
 * which is its index in knownTypes. It then calls Serialize or Deserialize, whose switches hand
 * the value to the matching static Write or Read overload. Each Write emits fields under fixed
 * numbers. Each Read loops over field headers, creates its instance on demand or merges into a
 * passed one, and skips unknown numbers. Nested records travel in StartSubItem/EndSubItem frames,
 * with PlayerData inside PlayerBaseData as field 100.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;

//------------------------------------------------------------------
// top level
//------------------------------------------------------------------
public sealed class WWDataSerializer : TypeModel
{
	/// <summary>
	/// Position in this array is the type key (see GetKeyImpl). Keys must stay in step with the
	/// case labels in Serialize and Deserialize.
	/// </summary>
	private readonly Type[] knownTypes;
	
	/// <summary>
	/// Fills the type table once per model instance. The order here fixes the keys: PlayerData is
	/// 0, IntValuePair 1, PlayerGender 4, PlayerBaseData 5, and so on up to GemGameArchive at 14,
	/// matching the 15 case labels in Serialize and Deserialize. Inserting a type in the middle
	/// shifts every later key, and the switches would then send those types to the wrong Write or
	/// Read.
	/// </summary>
	public WWDataSerializer() 
	{
		knownTypes = new Type[]{
			typeof(WWData.PlayerData), 
			typeof(WWData.IntValuePair), 
			typeof(WWData.PetInfo), 
			typeof(WWData.PetInfoList), 
			typeof(WWData.PlayerGender), 
			typeof(WWData.PlayerBaseData), 
			typeof(WWData.PlayerUnitedData), 
			typeof(WWData.MapBattleArchive), 
			typeof(WWData.MiniGameData), 
			typeof(WWData.MiniGameArchive), 
			typeof(WWData.PersonalInfo), 
			typeof(WWData.PVPPlayerCache), 
			typeof(WWData.GemData), 
			typeof(WWData.ItemData), 
			typeof(WWData.GemGameArchive), 
		};
	}
	
	private static void Write(WWData.IntValuePair obj, ProtoWriter dest)
	{
		// Only the exact type is written. A derived instance throws here, before any byte goes
		// out, rather than being stored with just the base fields. Every Write overload for a
		// class type in this model starts with this check, except PlayerBaseData's, which lets
		// PlayerData through.
		if(obj.GetType() != typeof(WWData.IntValuePair)) {
			TypeModel.ThrowUnexpectedSubtype(typeof(WWData.IntValuePair), obj.GetType());
		}	
		// A field equal to zero, false or null is not written at all. On reading, it keeps
		// whatever value the new or passed-in instance already holds, so zero and absent cannot be
		// told apart.
		int num;	
		// write fields
		if((num = obj.first) != 0) {
			// Fields 1 to 15 with Varint wire type fit in a one-byte header, here (1 << 3) | 0 =
			// 8. WriteInt32(300) adds 0xAC 0x02. A negative int32 is sign-extended and takes 10
			// bytes.
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
			ProtoWriter.WriteInt32(num, dest);
		} else { // pass
		}
		// Field 2 as Varint has header (2 << 3) | 0 = 16, the single byte 0x10. With first = 3 and
		// second = 0 the whole message is 0x08 0x03, and on reading, second keeps the starting
		// value of the instance being filled.
		if((num = obj.second) != 0) {
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
			ProtoWriter.WriteInt32(num, dest);
		} else { // pass
		}
	}
	
	/// <summary>
	/// If obj is given, fields are merged into it. Otherwise an instance is created on the first
	/// field seen.
	/// </summary>
	private static WWData.IntValuePair Read(WWData.IntValuePair obj, ProtoReader source)
	{
		int num;
		
		// ReadFieldHeader returns 0 at the end of the stream or of the current sub-item, which
		// ends the loop.
		while((num = source.ReadFieldHeader()) > 0) {
		// Every case makes sure obj exists before touching it. So whichever field arrives first
		// creates the instance, and a message holding only unknown fields still produces one.
		switch(num)
		{
			case 1:
			{
				if(obj == null) {
					// Registers the new instance with the reader as soon as it exists, before any
					// of its fields are read.
					ProtoReader.NoteObject(obj = new WWData.IntValuePair(), source);
				}	
				// If field 1 appears more than once, each read overwrites the previous value, so
				// the last occurrence wins.
				obj.first = source.ReadInt32();
				break;
			}		
			case 2:
			{
				if(obj == null) {
					ProtoReader.NoteObject(obj = new WWData.IntValuePair(), source);
				}	
				obj.second = source.ReadInt32();
				break;
			}		
			// Unknown field numbers are skipped, so data with extra fields still loads. Those
			// fields are dropped and will not be written back.
			default:
			{
				if(obj == null) {
					ProtoReader.NoteObject(obj = new WWData.IntValuePair(), source);
				}	
				// SkipField uses the wire type from the header just read to know how much to pass
				// over, such as one varint or a whole length-prefixed block.
				source.SkipField();
				break;
			}
		} // switch
		} // while
		// A message with no fields still yields a new default instance, so this method never
		// returns null.
		if(obj == null) {
				ProtoReader.NoteObject(obj = new WWData.IntValuePair(), source);
		}	
		
		return obj;
	}
	
	/// <summary>
	/// Writes the three int fields as varints under numbers 1 to 3. For id = 5, count = 2 and
	/// boostLevel = 0 the output is 0x08 0x05 0x10 0x02, and boostLevel is left out.
	/// </summary>
	private static void Write(WWData.PetInfo obj, ProtoWriter dest)
	{
		if(obj.GetType() != typeof(WWData.PetInfo)) {
			TypeModel.ThrowUnexpectedSubtype(typeof(WWData.PetInfo), obj.GetType());
		}	
		int num;	
		// write fields
		if((num = obj.id) != 0) {
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
			ProtoWriter.WriteInt32(num, dest);
		} else { // pass
		}
		if((num = obj.count) != 0) {
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
			ProtoWriter.WriteInt32(num, dest);
		} else { // pass
		}
		if((num = obj.boostLevel) != 0) {
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
			ProtoWriter.WriteInt32(num, dest);
		} else { // pass
		}
	}
	
	/// <summary>
	/// Field numbers 1 to 3 map back to id, count and boostLevel. When an existing instance is
	/// passed, fields missing from the stream keep their current values. With a fresh instance they
	/// keep whatever the constructor set.
	/// </summary>
	private static WWData.PetInfo Read(WWData.PetInfo obj, ProtoReader source)
	{
		int num;
		
		while((num = source.ReadFieldHeader()) > 0) {
		switch(num)
		{
			case 1:
			{
				if(obj == null) {
					ProtoReader.NoteObject(obj = new WWData.PetInfo(), source);
				}	
				obj.id = source.ReadInt32();
				break;
			}		
			case 2:
			{
				if(obj == null) {
					ProtoReader.NoteObject(obj = new WWData.PetInfo(), source);
				}	
				obj.count = source.ReadInt32();
				break;
			}		
			case 3:
			{
				if(obj == null) {
					ProtoReader.NoteObject(obj = new WWData.PetInfo(), source);
				}	
				obj.boostLevel = source.ReadInt32();
				break;
			}		
			default:
			{
				if(obj == null) {
					ProtoReader.NoteObject(obj = new WWData.PetInfo(), source);
				}	
				source.SkipField();
				break;
			}
		} // switch
		} // while
		if(obj == null) {
				ProtoReader.NoteObject(obj = new WWData.PetInfo(), source);
		}	
		
		return obj;
	}
	
	/// <summary>
	/// Writes the pet list under field 1 as a run of length-prefixed PetInfo messages, one per
	/// element.
	/// </summary>
	private static void Write(WWData.PetInfoList obj, ProtoWriter dest)
	{
		if(obj.GetType() != typeof(WWData.PetInfoList)) {
			TypeModel.ThrowUnexpectedSubtype(typeof(WWData.PetInfoList), obj.GetType());
		}	
		// A null list and an empty list both write nothing, so either reads back as whatever list
		// the instance is constructed with.
		List<WWData.PetInfo> list;	
		// write fields
		if((list = obj.data) != null) {
		// Elements are written one header per element (unpacked), in list order.
		foreach(WWData.PetInfo list_iter in list) {
			// Header (1 << 3) | 2 = 10, byte 0x0A, marks a length-prefixed value. A pet with id 5
			// and nothing else becomes 0x0A 0x02 0x08 0x05: header, length 2, then the pet's own
			// bytes.
			ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
			// EndSubItem fills in the length prefix, so each StartSubItem must be closed on the
			// same writer in nested order.
			SubItemToken token = ProtoWriter.StartSubItem(list_iter, dest);
			// The nested Write starts by calling GetType on the element, so a null element in the
			// list throws here.
			Write(list_iter, dest);
			ProtoWriter.EndSubItem(token, dest);
		}
		} else { // pass
		}
	}
	
	/// <summary>
	/// Collects every field-1 element into data. Runs of field 1 that are not adjacent in the
	/// stream still end up in one list. The first run stores a new list on obj, and a later run
	/// re-enters case 1, finds that list already set, and appends to it.
	/// </summary>
	private static WWData.PetInfoList Read(WWData.PetInfoList obj, ProtoReader source)
	{
		int num;
		
		while((num = source.ReadFieldHeader()) > 0) {
		switch(num)
		{
			case 1:
			{
				int tag;
				if(obj == null) {
					ProtoReader.NoteObject(obj = new WWData.PetInfoList(), source);
				}	
				WWData.PetInfoList sub_0 = obj;
				List<WWData.PetInfo> list0 = sub_0.data;
				List<WWData.PetInfo> append_list_0 = list0;
				// The list is created only when obj has none. append_list_0 still holds the
				// original reference, so the code after the loop can tell a list made here from
				// one that was already there.
				if(list0 == null) {
					list0 = new List<WWData.PetInfo>();
				}	
				// Consecutive elements of this repeated field share this tag. TryReadFieldHeader
				// consumes the next header only when it matches, otherwise it leaves it for the
				// outer loop.
				tag = source.FieldNumber;
				do {
					List<WWData.PetInfo> list1 = list0;
					// StartSubItem reads the element's length prefix and bounds the reader to it.
					// The nested Read therefore stops at the element's end, and EndSubItem returns
					// to the outer message.
					SubItemToken token = ProtoReader.StartSubItem(source);
					// Each element is read from null, so every element is a new instance.
					WWData.PetInfo tmp = Read((WWData.PetInfo)null, source);
					ProtoReader.EndSubItem(token, source);
					list1.Add(tmp);
				} while(source.TryReadFieldHeader(tag));
				// If the instance already had a list, elements were appended to it in place and
				// nothing is reassigned. Only a newly created list is stored. Reading into an
				// existing object therefore adds to its lists rather than replacing them.
				List<WWData.PetInfo> val_1 = (append_list_0 == list0) ? null : list0;
				if(val_1 != null) {
					sub_0.data = val_1;
				} else { // pass
				}
				
				break;
			}		
			default:
			{
				// An unknown field still brings obj into existence before being skipped, so the
				// instance is registered even if no known field follows.
				if(obj == null) {
					ProtoReader.NoteObject(obj = new WWData.PetInfoList(), source);
				}	
				source.SkipField();
				break;
			}
		} // switch
		} // while
		if(obj == null) {
				ProtoReader.NoteObject(obj = new WWData.PetInfoList(), source);
		}	
		
		return obj;
	}
	
	/// <summary>
	/// As a top-level value the gender always writes field 1, even for Male. Inside the record
	/// types Male is left out as the default.
	/// </summary>
	private static void Write(WWData.PlayerGender obj, ProtoWriter dest)
	{	
		// write fields
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
		if(obj == WWData.PlayerGender.Male) {
			ProtoWriter.WriteInt32(0, dest);
		} else if(obj == WWData.PlayerGender.Female) {
			ProtoWriter.WriteInt32(1, dest);
		} else { 
			// Only Male and Female have a stored number (0 and 1). Any other enum value throws
			// instead of being written.
			ProtoWriter.ThrowEnumException(dest, obj);
		}
	}
	
	/// <summary>
	/// If the stream has no field 1, the incoming obj is returned unchanged. No NoteObject is used
	/// because this is a value type.
	/// </summary>
	private static WWData.PlayerGender Read(WWData.PlayerGender obj, ProtoReader source)
	{
		int num;
		
		while((num = source.ReadFieldHeader()) > 0) {
		switch(num)
		{
			case 1:
			{
				// Starts from the default each time field 1 is met and is then replaced by the
				// mapped value. A repeated field 1 overwrites obj again, so the last value wins.
				WWData.PlayerGender val_0 = default(WWData.PlayerGender);
				int mapped_0 = source.ReadInt32();
				if(mapped_0 == 0) {
					val_0 = WWData.PlayerGender.Male;
				} else if(mapped_0 == 1) {
					val_0 = WWData.PlayerGender.Female;
				} else {
					// Stored numbers other than 0 and 1 throw rather than being cast to an
					// undefined enum value.
					source.ThrowEnumException(typeof(WWData.PlayerGender), mapped_0);
				}
				
				obj = val_0;
				break;
			}		
			default:
			{
				// Unknown fields are skipped without creating anything, since the value type needs
				// no instance.
				source.SkipField();
				break;
			}
		} // switch
		} // while
		
		return obj;
	}
	
	/// <summary>
	/// A PlayerData is written as field 100 holding its own fields, followed by the PlayerBaseData
	/// fields at the outer level. Reversing this order breaks the cast in the reader's case 100.
	/// </summary>
	private static void Write(WWData.PlayerBaseData obj, ProtoWriter dest)
	{
		// The as-cast gives null for anything that is not a PlayerData. sub_0 is used only inside
		// the branch where the is-test passed.
		WWData.PlayerData sub_0 = obj as WWData.PlayerData;
		if(obj is WWData.PlayerData) {
			// Header value is (100 << 3) | 2 = 802, which as a varint is the two bytes 0xA2 0x06.
			ProtoWriter.WriteFieldHeader(100, WireType.String, dest);
			// Opens the length-prefixed block for field 100. Write(PlayerData) inside checks for
			// the exact PlayerData type. A class derived from PlayerData passes the is-test here
			// but throws inside the block, after the field-100 header is already out.
			SubItemToken token = ProtoWriter.StartSubItem(null, dest);
			Write(sub_0, dest);
			ProtoWriter.EndSubItem(token, dest);
		} else {
		// Besides PlayerData, only an exact PlayerBaseData is accepted. Any other subclass throws
		// before anything is written.
		if(obj.GetType() != typeof(WWData.PlayerBaseData)) {
			TypeModel.ThrowUnexpectedSubtype(typeof(WWData.PlayerBaseData), obj.GetType());
		}	
		}
		
		// The base fields below are written for both the plain type and the PlayerData case, so
		// for PlayerData they follow the closed field-100 block.
		string str;	
		int num;	
		bool val_13;	
		WWData.PlayerGender val_19;	
		// write fields
		if((str = obj.magicCode) != null) {
			ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
			ProtoWriter.WriteString(str, dest);
		} else { // pass
		}
		if((str = obj.nickName) != null) {
			ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
			ProtoWriter.WriteString(str, dest);
		} else { // pass
		}
		if((num = obj.level) != 0) {
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
			ProtoWriter.WriteInt32(num, dest);
		} else { // pass
		}
		if((num = obj.currentPet) != 0) {
			ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest);
			ProtoWriter.WriteInt32(num, dest);
		} else { // pass
		}
		if((num = obj.petBoostLevel) != 0) {
			ProtoWriter.WriteFieldHeader(5, WireType.Variant, dest);
			ProtoWriter.WriteInt32(num, dest);
		} else { // pass
		}
		List<int> list0;
		// equippedItems goes out as field 6, one header per element. The list [3, 300] becomes
		// 0x30 0x03 0x30 0xAC 0x02, since (6 << 3) | 0 = 48 = 0x30. Elements equal to zero are
		// written too, unlike zero scalars.
		if((list0 = obj.equippedItems) != null) {
		foreach(int list0_iter in list0) {
			ProtoWriter.WriteFieldHeader(6, WireType.Variant, dest);
			ProtoWriter.WriteInt32(list0_iter, dest);
		}
		} else { // pass
		}
		List<int> list1;
		// spells follows the same pattern under field 7, header 0x38 per element. A null list and
		// an empty list both write nothing.
		if((list1 = obj.spells) != null) {
		foreach(int list1_iter in list1) {
			ProtoWriter.WriteFieldHeader(7, WireType.Variant, dest);
			ProtoWriter.WriteInt32(list1_iter, dest);
		}
		} else { // pass
		}
		if((num = obj.wizardPoint) != 0) {
			ProtoWriter.WriteFieldHeader(8, WireType.Variant, dest);
			ProtoWriter.WriteInt32(num, dest);
		} else { // pass
		}
		// showHat is written only when true: header (9 << 3) | 0 = 72 = 0x48, then 0x01.
		if((val_13 = obj.showHat) != false) {
			ProtoWriter.WriteFieldHeader(9, WireType.Variant, dest);
			ProtoWriter.WriteBoolean(val_13, dest);
		} else { // pass
		}
		if((num = obj.victoryBattleCount) != 0) {
			ProtoWriter.WriteFieldHeader(10, WireType.Variant, dest);
			ProtoWriter.WriteInt32(num, dest);
		} else { // pass
		}
		if((num = obj.totalBattleCount) != 0) {
			ProtoWriter.WriteFieldHeader(11, WireType.Variant, dest);
			ProtoWriter.WriteInt32(num, dest);
		} else { // pass
		}
		if((num = obj.wpRank) != 0) {
			ProtoWriter.WriteFieldHeader(12, WireType.Variant, dest);
			ProtoWriter.WriteInt32(num, dest);
		} else { // pass
		}
		// Male is the default and is omitted. Reading an absent field 13 leaves gender as the
		// instance already had it.
		if((val_19 = obj.gender) != WWData.PlayerGender.Male) {
			ProtoWriter.WriteFieldHeader(13, WireType.Variant, dest);
			if(val_19 == WWData.PlayerGender.Male) {
				ProtoWriter.WriteInt32(0, dest);
			} else if(val_19 == WWData.PlayerGender.Female) {
				ProtoWriter.WriteInt32(1, dest);
			} else { 
				ProtoWriter.ThrowEnumException(dest, val_19);
			}
		} else { // pass
		}
	}
	
	/// <summary>
	/// Builds or fills a PlayerBaseData, and the result becomes a PlayerData when field 100 is
	/// present. Take a stream of field 100 holding gold = 10, then field 2 holding a nickname, read
	/// with obj null. Case 100 creates a PlayerData with gold 10 and makes it obj. Case 2 then sets
	/// nickName on that same PlayerData, which is returned typed as PlayerBaseData.
	/// </summary>
	private static WWData.PlayerBaseData Read(WWData.PlayerBaseData obj, ProtoReader source)
	{
		int num;
		// Declared outside the loop and only assigned by a successful 0 or 1 match, since any
		// other number throws before the assignment.
		WWData.PlayerGender val_0 = default(WWData.PlayerGender);
		
		while((num = source.ReadFieldHeader()) > 0) {
		switch(num)
		{
			case 1:
			{
				if(obj == null) {
					ProtoReader.NoteObject(obj = new WWData.PlayerBaseData(), source);
				}	
				WWData.PlayerBaseData sub_0 = obj;
				// magicCode is replaced only when ReadString yields a non-null string. Otherwise
				// it keeps the value it already had.
				string text0 = source.ReadString();
				string val_1 = text0;
				if(val_1 != null) {
					sub_0.magicCode = val_1;
				} else { // pass
				}
				
				break;
			}		
			case 2:
			{
				if(obj == null) {
					ProtoReader.NoteObject(obj = new WWData.PlayerBaseData(), source);
				}	
				WWData.PlayerBaseData sub_2 = obj;
				string text1 = source.ReadString();
				string val_3 = text1;
				if(val_3 != null) {
					sub_2.nickName = val_3;
				} else { // pass
				}
				
				break;
			}		
			case 3:
			{
				if(obj == null) {
					ProtoReader.NoteObject(obj = new WWData.PlayerBaseData(), source);
				}	
				obj.level = source.ReadInt32();
				break;
			}		
			case 4:
			{
				if(obj == null) {
					ProtoReader.NoteObject(obj = new WWData.PlayerBaseData(), source);
				}	
				obj.currentPet = source.ReadInt32();
				break;
			}		
			case 5:
			{
				if(obj == null) {
					ProtoReader.NoteObject(obj = new WWData.PlayerBaseData(), source);
				}	
				obj.petBoostLevel = source.ReadInt32();
				break;
			}		
			case 6:
			{
				if(obj == null) {
					ProtoReader.NoteObject(obj = new WWData.PlayerBaseData(), source);
				}	
				WWData.PlayerBaseData sub_6 = obj;
				// The current list is fetched first, so reading into an object that already holds
				// equipped items adds to them rather than replacing them.
				List<int> val_7 = sub_6.equippedItems;
				List<int> append_list_0 = val_7;
				if(val_7 == null) {
					val_7 = new List<int>();
				}	
				// Writers here emit one header per element, but a packed block (String wire type)
				// is accepted too. Both forms append to the same list.
				if(source.WireType != WireType.String) {
					// Unpacked form: the first element's header is already consumed. The loop
					// reads a value, then consumes further headers only while they carry this same
					// field number.
					int tag0 = source.FieldNumber;
					do {
						val_7.Add(source.ReadInt32());
					} while(source.TryReadFieldHeader(tag0));
				} else {
					// Packed form: for [3, 300] the bytes are header 0x32, from (6 << 3) | 2 = 50,
					// then length 3, then 0x03 0xAC 0x02. The loop below adds both values.
					SubItemToken token0 = ProtoReader.StartSubItem(source);
					// Reads varints until the packed block's length is used up. An empty block
					// adds nothing but still marks the list as present.
					while(ProtoReader.HasSubValue(WireType.Variant, source)) {
						val_7.Add(source.ReadInt32());
					}
					
					ProtoReader.EndSubItem(token0, source);
				}
				
				// Same append rule as message lists: an existing list is filled in place, and a
				// new one is assigned only if it was created here.
				List<int> val_9 = (append_list_0 == val_7) ? null : val_7;
				if(val_9 != null) {
					sub_6.equippedItems = val_9;
				} else { // pass
				}
				
				break;
			}		
			case 7:
			{
				if(obj == null) {
					ProtoReader.NoteObject(obj = new WWData.PlayerBaseData(), source);
				}	
				WWData.PlayerBaseData sub_10 = obj;
				List<int> val_11 = sub_10.spells;
				List<int> append_list_1 = val_11;
				if(val_11 == null) {
					val_11 = new List<int>();
				}	
				if(source.WireType != WireType.String) {
					int tag1 = source.FieldNumber;
					do {
						val_11.Add(source.ReadInt32());
					} while(source.TryReadFieldHeader(tag1));
				} else {
					SubItemToken token1 = ProtoReader.StartSubItem(source);
					while(ProtoReader.HasSubValue(WireType.Variant, source)) {
						val_11.Add(source.ReadInt32());
					}
					
					ProtoReader.EndSubItem(token1, source);
				}
				
				List<int> val_13 = (append_list_1 == val_11) ? null : val_11;
				if(val_13 != null) {
					sub_10.spells = val_13;
				} else { // pass
				}
				
				break;
			}		
			case 8:
			{
				if(obj == null) {
					ProtoReader.NoteObject(obj = new WWData.PlayerBaseData(), source);
				}	
				obj.wizardPoint = source.ReadInt32();
				break;
			}		
			case 9:
			{
				if(obj == null) {
					ProtoReader.NoteObject(obj = new WWData.PlayerBaseData(), source);
				}	
				obj.showHat = source.ReadBoolean();
				break;
			}		
			case 10:
			{
				if(obj == null) {
					ProtoReader.NoteObject(obj = new WWData.PlayerBaseData(), source);
				}	
				obj.victoryBattleCount = source.ReadInt32();
				break;
			}		
			case 11:
			{
				if(obj == null) {
					ProtoReader.NoteObject(obj = new WWData.PlayerBaseData(), source);
				}	
				obj.totalBattleCount = source.ReadInt32();
				break;
			}		
			case 12:
			{
				if(obj == null) {
					ProtoReader.NoteObject(obj = new WWData.PlayerBaseData(), source);
				}	
				obj.wpRank = source.ReadInt32();
				break;
			}		
			case 13:
			{
				if(obj == null) {
					ProtoReader.NoteObject(obj = new WWData.PlayerBaseData(), source);
				}	
				// Gender arrives as its stored number, with 0 mapping to Male and 1 to Female, the
				// same numbers the writers use.
				int mapped_27 = source.ReadInt32();
				if(mapped_27 == 0) {
					val_0 = WWData.PlayerGender.Male;
				} else if(mapped_27 == 1) {
					val_0 = WWData.PlayerGender.Female;
				} else {
					source.ThrowEnumException(typeof(WWData.PlayerGender), mapped_27);
				}
				
				obj.gender = val_0;
				break;
			}		
			// Field 100 carries the PlayerData part of a PlayerBaseData. The writer always puts it
			// before the base fields so the reader can switch to the derived instance first.
			case 100:
			{
				// A null obj passes this cast. An obj that is a plain PlayerBaseData throws
				// InvalidCastException here. That is why field 100 must arrive before any base
				// field has created a PlayerBaseData.
				obj = (WWData.PlayerData)obj;
				SubItemToken token = ProtoReader.StartSubItem(source);
				// The nested read builds or fills the PlayerData, and it replaces obj. Base fields
				// 1 to 13 that follow in the stream are then set on this PlayerData instance.
				WWData.PlayerBaseData tmp = Read(obj as WWData.PlayerData, source);
				ProtoReader.EndSubItem(token, source);
				// Needed because the nested Read creates a new PlayerData when obj was null. Base
				// fields later in the stream must land on that instance, not on a separate one.
				obj = tmp;
				break;
			}		
			default:
			{
				if(obj == null) {
					ProtoReader.NoteObject(obj = new WWData.PlayerBaseData(), source);
				}	
				source.SkipField();
				break;
			}
		} // switch
		} // while
		// With obj null and no fields read, the result is a plain PlayerBaseData, never a
		// PlayerData.
		if(obj == null) {
				ProtoReader.NoteObject(obj = new WWData.PlayerBaseData(), source);
		}	
		
		return obj;
	}
	
	/// <summary>
	/// Writes only the PlayerData fields, inside the field-100 sub-message. Their numbers 1 to 11
	/// are scoped to that sub-message and do not clash with base fields 1 to 13.
	/// </summary>
	private static void Write(WWData.PlayerData obj, ProtoWriter dest)
	{
		// Reached from the field-100 branch of Write(PlayerBaseData) and from Serialize key 0. In
		// both cases only PlayerData's own members are written here.
		if(obj.GetType() != typeof(WWData.PlayerData)) {
			TypeModel.ThrowUnexpectedSubtype(typeof(WWData.PlayerData), obj.GetType());
		}	
		int num;	
		List<int> list;	
		List<WWData.IntValuePair> list2;	
		string str;	
		// write fields
		if((num = obj.gold) != 0) {
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
			ProtoWriter.WriteInt32(num, dest);
		} else { // pass
		}
		if((num = obj.crystal) != 0) {
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
			ProtoWriter.WriteInt32(num, dest);
		} else { // pass
		}
		if((num = obj.health) != 0) {
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
			ProtoWriter.WriteInt32(num, dest);
		} else { // pass
		}
		if((num = obj.exp) != 0) {
			ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest);
			ProtoWriter.WriteInt32(num, dest);
		} else { // pass
		}
		if((num = obj.energy) != 0) {
			ProtoWriter.WriteFieldHeader(5, WireType.Variant, dest);
			ProtoWriter.WriteInt32(num, dest);
		} else { // pass
		}
		if((num = obj.stamina) != 0) {
			ProtoWriter.WriteFieldHeader(6, WireType.Variant, dest);
			ProtoWriter.WriteInt32(num, dest);
		} else { // pass
		}
		if((num = obj.huntChance) != 0) {
			ProtoWriter.WriteFieldHeader(7, WireType.Variant, dest);
			ProtoWriter.WriteInt32(num, dest);
		} else { // pass
		}
		// ownedItems is field 8, with header 0x40 before each element.
		if((list = obj.ownedItems) != null) {
		foreach(int list_iter in list) {
			ProtoWriter.WriteFieldHeader(8, WireType.Variant, dest);
			ProtoWriter.WriteInt32(list_iter, dest);
		}
		} else { // pass
		}
		// specialItemCounts is field 9, with header 0x48 before each element.
		if((list = obj.specialItemCounts) != null) {
		foreach(int list_iter0 in list) {
			ProtoWriter.WriteFieldHeader(9, WireType.Variant, dest);
			ProtoWriter.WriteInt32(list_iter0, dest);
		}
		} else { // pass
		}
		// Each pair goes under field 10 with header (10 << 3) | 2 = 82 = 0x52, followed by its
		// length and its own fields 1 and 2.
		if((list2 = obj.battleBoostItems) != null) {
		foreach(WWData.IntValuePair list2_iter in list2) {
			ProtoWriter.WriteFieldHeader(10, WireType.String, dest);
			SubItemToken token = ProtoWriter.StartSubItem(list2_iter, dest);
			Write(list2_iter, dest);
			ProtoWriter.EndSubItem(token, dest);
		}
		} else { // pass
		}
		// udid is field 11, header 0x5A, written as a length-prefixed UTF-8 string. An empty
		// string is not null, so it is written, with length 0.
		if((str = obj.udid) != null) {
			ProtoWriter.WriteFieldHeader(11, WireType.String, dest);
			ProtoWriter.WriteString(str, dest);
		} else { // pass
		}
	}
	
	/// <summary>
	/// Called from case 100 of the PlayerBaseData reader with obj either null or the PlayerData
	/// already being built. A second field-100 block therefore merges into the same instance rather
	/// than starting a new one.
	/// </summary>
	private static WWData.PlayerData Read(WWData.PlayerData obj, ProtoReader source)
	{
		int num;
		
		while((num = source.ReadFieldHeader()) > 0) {
		switch(num)
		{
			case 1:
			{
				if(obj == null) {
					ProtoReader.NoteObject(obj = new WWData.PlayerData(), source);
				}	
				obj.gold = source.ReadInt32();
				break;
			}		
			case 2:
			{
				if(obj == null) {
					ProtoReader.NoteObject(obj = new WWData.PlayerData(), source);
				}	
				obj.crystal = source.ReadInt32();
				break;
			}		
			case 3:
			{
				if(obj == null) {
					ProtoReader.NoteObject(obj = new WWData.PlayerData(), source);
				}	
				obj.health = source.ReadInt32();
				break;
			}		
			case 4:
			{
				if(obj == null) {
					ProtoReader.NoteObject(obj = new WWData.PlayerData(), source);
				}	
				obj.exp = source.ReadInt32();
				break;
			}		
			case 5:
			{
				if(obj == null) {
					ProtoReader.NoteObject(obj = new WWData.PlayerData(), source);
				}	
				obj.energy = source.ReadInt32();
				break;
			}		
			case 6:
			{
				if(obj == null) {
					ProtoReader.NoteObject(obj = new WWData.PlayerData(), source);
				}	
				obj.stamina = source.ReadInt32();
				break;
			}		
			case 7:
			{
				if(obj == null) {
					ProtoReader.NoteObject(obj = new WWData.PlayerData(), source);
				}	
				obj.huntChance = source.ReadInt32();
				break;
			}		
			case 8:
			{
				if(obj == null) {
					ProtoReader.NoteObject(obj = new WWData.PlayerData(), source);
				}	
				WWData.PlayerData sub_7 = obj;
				List<int> val_8 = sub_7.ownedItems;
				List<int> append_list_0 = val_8;
				if(val_8 == null) {
					val_8 = new List<int>();
				}	
				// Accepts both the one-header-per-element form the writer produces and a packed
				// block, as the base-data lists do.
				if(source.WireType != WireType.String) {
					int tag0 = source.FieldNumber;
					do {
						val_8.Add(source.ReadInt32());
					} while(source.TryReadFieldHeader(tag0));
				} else {
					SubItemToken token0 = ProtoReader.StartSubItem(source);
					while(ProtoReader.HasSubValue(WireType.Variant, source)) {
						val_8.Add(source.ReadInt32());
					}
					
					ProtoReader.EndSubItem(token0, source);
				}
				
				List<int> val_10 = (append_list_0 == val_8) ? null : val_8;
				if(val_10 != null) {
					sub_7.ownedItems = val_10;
				} else { // pass
				}
				
				break;
			}		
			case 9:
			{
				if(obj == null) {
					ProtoReader.NoteObject(obj = new WWData.PlayerData(), source);
				}	
				WWData.PlayerData sub_11 = obj;
				List<int> val_12 = sub_11.specialItemCounts;
				List<int> append_list_1 = val_12;
				if(val_12 == null) {
					val_12 = new List<int>();
				}	
				if(source.WireType != WireType.String) {
					int tag1 = source.FieldNumber;
					do {
						val_12.Add(source.ReadInt32());
					} while(source.TryReadFieldHeader(tag1));
				} else {
					SubItemToken token1 = ProtoReader.StartSubItem(source);
					while(ProtoReader.HasSubValue(WireType.Variant, source)) {
						val_12.Add(source.ReadInt32());
					}
					
					ProtoReader.EndSubItem(token1, source);
				}
				
				List<int> val_14 = (append_list_1 == val_12) ? null : val_12;
				if(val_14 != null) {
					sub_11.specialItemCounts = val_14;
				} else { // pass
				}
				
				break;
			}		
			case 10:
			{
				int tag;
				if(obj == null) {
					ProtoReader.NoteObject(obj = new WWData.PlayerData(), source);
				}	
				WWData.PlayerData sub_17 = obj;
				List<WWData.IntValuePair> list1 = sub_17.battleBoostItems;
				List<WWData.IntValuePair> append_list_3 = list1;
				if(list1 == null) {
					list1 = new List<WWData.IntValuePair>();
				}	
				// tag is 10 here. Further headers with field 10 are consumed by TryReadFieldHeader
				// without going back through the switch.
				tag = source.FieldNumber;
				do {
					List<WWData.IntValuePair> list2 = list1;
					SubItemToken token = ProtoReader.StartSubItem(source);
					WWData.IntValuePair tmp = Read((WWData.IntValuePair)null, source);
					ProtoReader.EndSubItem(token, source);
					list2.Add(tmp);
				} while(source.TryReadFieldHeader(tag));
				List<WWData.IntValuePair> val_19 = (append_list_3 == list1) ? null : list1;
				if(val_19 != null) {
					sub_17.battleBoostItems = val_19;
				} else { // pass
				}
				
				break;
			}		
			case 11:
			{
				if(obj == null) {
					ProtoReader.NoteObject(obj = new WWData.PlayerData(), source);
				}	
				WWData.PlayerData sub_20 = obj;
				string text0 = source.ReadString();
				string val_21 = text0;
				if(val_21 != null) {
					sub_20.udid = val_21;
				} else { // pass
				}
				
				break;
			}		
			default:
			{
				if(obj == null) {
					ProtoReader.NoteObject(obj = new WWData.PlayerData(), source);
				}	
				source.SkipField();
				break;
			}
		} // switch
		} // while
		if(obj == null) {
				ProtoReader.NoteObject(obj = new WWData.PlayerData(), source);
		}	
		
		return obj;
	}
	
	/// <summary>
	/// A flat record with no subtype block. Its field numbers differ from PlayerBaseData and
	/// PlayerData (magicCode is 2 here, 1 there), so the two layouts cannot be read as each other.
	/// </summary>
	private static void Write(WWData.PlayerUnitedData obj, ProtoWriter dest)
	{
		// PlayerUnitedData is written flat under numbers 1 to 25. It combines base-data and
		// PlayerData values with item and gem lists, and uses no field-100 block.
		if(obj.GetType() != typeof(WWData.PlayerUnitedData)) {
			TypeModel.ThrowUnexpectedSubtype(typeof(WWData.PlayerUnitedData), obj.GetType());
		}	
		int num;	
		string str;	
		WWData.PlayerGender val_12;	
		List<int> list;	
		bool val_27;	
		List<WWData.IntValuePair> list2;	
		List<WWData.ItemData> list3;	
		List<WWData.GemData> list4;	
		// write fields
		if((num = obj.version) != 0) {
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
			ProtoWriter.WriteInt32(num, dest);
		} else { // pass
		}
		if((str = obj.magicCode) != null) {
			ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
			ProtoWriter.WriteString(str, dest);
		} else { // pass
		}
		// gender sits at field 3 in this layout, and Male is still omitted.
		if((val_12 = obj.gender) != WWData.PlayerGender.Male) {
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
			if(val_12 == WWData.PlayerGender.Male) {
				ProtoWriter.WriteInt32(0, dest);
			} else if(val_12 == WWData.PlayerGender.Female) {
				ProtoWriter.WriteInt32(1, dest);
			} else { 
				ProtoWriter.ThrowEnumException(dest, val_12);
			}
		} else { // pass
		}
		if((str = obj.nickName) != null) {
			ProtoWriter.WriteFieldHeader(4, WireType.String, dest);
			ProtoWriter.WriteString(str, dest);
		} else { // pass
		}
		if((num = obj.level) != 0) {
			ProtoWriter.WriteFieldHeader(5, WireType.Variant, dest);
			ProtoWriter.WriteInt32(num, dest);
		} else { // pass
		}
		if((num = obj.currentPet) != 0) {
			ProtoWriter.WriteFieldHeader(6, WireType.Variant, dest);
			ProtoWriter.WriteInt32(num, dest);
		} else { // pass
		}
		if((num = obj.petBoostLevel) != 0) {
			ProtoWriter.WriteFieldHeader(7, WireType.Variant, dest);
			ProtoWriter.WriteInt32(num, dest);
		} else { // pass
		}
		// spells is field 8 in this layout, against 7 in PlayerBaseData.
		if((list = obj.spells) != null) {
		foreach(int list_iter in list) {
			ProtoWriter.WriteFieldHeader(8, WireType.Variant, dest);
			ProtoWriter.WriteInt32(list_iter, dest);
		}
		} else { // pass
		}
		if((num = obj.wizardPoint) != 0) {
			ProtoWriter.WriteFieldHeader(9, WireType.Variant, dest);
			ProtoWriter.WriteInt32(num, dest);
		} else { // pass
		}
		if((val_27 = obj.showHat) != false) {
			ProtoWriter.WriteFieldHeader(10, WireType.Variant, dest);
			ProtoWriter.WriteBoolean(val_27, dest);
		} else { // pass
		}
		if((num = obj.victoryBattleCount) != 0) {
			ProtoWriter.WriteFieldHeader(11, WireType.Variant, dest);
			ProtoWriter.WriteInt32(num, dest);
		} else { // pass
		}
		if((num = obj.totalBattleCount) != 0) {
			ProtoWriter.WriteFieldHeader(12, WireType.Variant, dest);
			ProtoWriter.WriteInt32(num, dest);
		} else { // pass
		}
		if((num = obj.wpRank) != 0) {
			ProtoWriter.WriteFieldHeader(13, WireType.Variant, dest);
			ProtoWriter.WriteInt32(num, dest);
		} else { // pass
		}
		// gold and crystal sit at 14 and 15. Field 15 is the last number with a one-byte header:
		// (15 << 3) | 0 = 120 = 0x78.
		if((num = obj.gold) != 0) {
			ProtoWriter.WriteFieldHeader(14, WireType.Variant, dest);
			ProtoWriter.WriteInt32(num, dest);
		} else { // pass
		}
		if((num = obj.crystal) != 0) {
			ProtoWriter.WriteFieldHeader(15, WireType.Variant, dest);
			ProtoWriter.WriteInt32(num, dest);
		} else { // pass
		}
		// Field numbers from 16 up need a two-byte header. Field 16 as Varint is (16 << 3) = 128,
		// written 0x80 0x01.
		if((num = obj.health) != 0) {
			ProtoWriter.WriteFieldHeader(16, WireType.Variant, dest);
			ProtoWriter.WriteInt32(num, dest);
		} else { // pass
		}
		if((num = obj.exp) != 0) {
			ProtoWriter.WriteFieldHeader(17, WireType.Variant, dest);
			ProtoWriter.WriteInt32(num, dest);
		} else { // pass
		}
		if((num = obj.energy) != 0) {
			ProtoWriter.WriteFieldHeader(18, WireType.Variant, dest);
			ProtoWriter.WriteInt32(num, dest);
		} else { // pass
		}
		if((num = obj.stamina) != 0) {
			ProtoWriter.WriteFieldHeader(19, WireType.Variant, dest);
			ProtoWriter.WriteInt32(num, dest);
		} else { // pass
		}
		if((num = obj.huntChance) != 0) {
			ProtoWriter.WriteFieldHeader(20, WireType.Variant, dest);
			ProtoWriter.WriteInt32(num, dest);
		} else { // pass
		}
		if((list = obj.specialItemCounts) != null) {
		foreach(int list_iter0 in list) {
			ProtoWriter.WriteFieldHeader(21, WireType.Variant, dest);
			ProtoWriter.WriteInt32(list_iter0, dest);
		}
		} else { // pass
		}
		if((list2 = obj.battleBoostItems) != null) {
		foreach(WWData.IntValuePair list2_iter in list2) {
			// Field 22 is length-prefixed: (22 << 3) | 2 = 178, the two-byte header 0xB2 0x01.
			ProtoWriter.WriteFieldHeader(22, WireType.String, dest);
			SubItemToken token = ProtoWriter.StartSubItem(list2_iter, dest);
			Write(list2_iter, dest);
			ProtoWriter.EndSubItem(token, dest);
		}
		} else { // pass
		}
		if((str = obj.udid) != null) {
			ProtoWriter.WriteFieldHeader(23, WireType.String, dest);
			ProtoWriter.WriteString(str, dest);
		} else { // pass
		}
		if((list3 = obj.items) != null) {
		foreach(WWData.ItemData list3_iter in list3) {
			// Each ItemData is its own sub-message under field 24, header 0xC2 0x01, and carries
			// its own field-3 gem list inside it.
			ProtoWriter.WriteFieldHeader(24, WireType.String, dest);
			SubItemToken token0 = ProtoWriter.StartSubItem(list3_iter, dest);
			Write(list3_iter, dest);
			ProtoWriter.EndSubItem(token0, dest);
		}
		} else { // pass
		}
		if((list4 = obj.gems) != null) {
		foreach(WWData.GemData list4_iter in list4) {
			// Field 25, header 0xCA 0x01, holds one GemData sub-message per element.
			ProtoWriter.WriteFieldHeader(25, WireType.String, dest);
			SubItemToken token1 = ProtoWriter.StartSubItem(list4_iter, dest);
			Write(list4_iter, dest);
			ProtoWriter.EndSubItem(token1, dest);
		}
		} else { // pass
		}
	}
	
	/// <summary>
	/// Reads the flat layout. There is no case 100, so a field-100 block in this stream goes to
	/// default and is skipped.
	/// </summary>
	private static WWData.PlayerUnitedData Read(WWData.PlayerUnitedData obj, ProtoReader source)
	{
		int num;
		
		while((num = source.ReadFieldHeader()) > 0) {
		switch(num)
		{
			case 1:
			{
				if(obj == null) {
					ProtoReader.NoteObject(obj = new WWData.PlayerUnitedData(), source);
				}	
				obj.version = source.ReadInt32();
				break;
			}		
			case 2:
			{
				if(obj == null) {
					ProtoReader.NoteObject(obj = new WWData.PlayerUnitedData(), source);
				}	
				WWData.PlayerUnitedData sub_6 = obj;
				string text0 = source.ReadString();
				string val_7 = text0;
				if(val_7 != null) {
					sub_6.magicCode = val_7;
				} else { // pass
				}
				
				break;
			}		
			case 3:
			{
				// Here the enum temporary is declared inside the case, so it is reset to Male each
				// time field 3 is met.
				WWData.PlayerGender val_8 = default(WWData.PlayerGender);
				if(obj == null) {
					ProtoReader.NoteObject(obj = new WWData.PlayerUnitedData(), source);
				}	
				WWData.PlayerUnitedData sub_11 = obj;
				int mapped_0 = source.ReadInt32();
				if(mapped_0 == 0) {
					val_8 = WWData.PlayerGender.Male;
				} else if(mapped_0 == 1) {
					val_8 = WWData.PlayerGender.Female;
				} else {
					source.ThrowEnumException(typeof(WWData.PlayerGender), mapped_0);
				}
				
				sub_11.gender = val_8;
				break;
			}		
			case 4:
			{
				if(obj == null) {
					ProtoReader.NoteObject(obj = new WWData.PlayerUnitedData(), source);
				}	
				WWData.PlayerUnitedData sub_14 = obj;
				string text1 = source.ReadString();
				string val_15 = text1;
				if(val_15 != null) {
					sub_14.nickName = val_15;
				} else { // pass
				}
				
				break;
			}		
			case 5:
			{
				if(obj == null) {
					ProtoReader.NoteObject(obj = new WWData.PlayerUnitedData(), source);
				}	
				obj.level = source.ReadInt32();
				break;
			}		
			case 6:
			{
				if(obj == null) {
					ProtoReader.NoteObject(obj = new WWData.PlayerUnitedData(), source);
				}	
				obj.currentPet = source.ReadInt32();
				break;
			}		
			case 7:
			{
				if(obj == null) {
					ProtoReader.NoteObject(obj = new WWData.PlayerUnitedData(), source);
				}	
				obj.petBoostLevel = source.ReadInt32();
				break;
			}		
			case 8:
			{
				if(obj == null) {
					ProtoReader.NoteObject(obj = new WWData.PlayerUnitedData(), source);
				}	
				WWData.PlayerUnitedData sub_22 = obj;
				List<int> val_23 = sub_22.spells;
				List<int> append_list_0 = val_23;
				if(val_23 == null) {
					val_23 = new List<int>();
				}	
				// spells accepts both the unpacked and the packed form, like the other int lists.
				if(source.WireType != WireType.String) {
					int tag0 = source.FieldNumber;
					do {
						val_23.Add(source.ReadInt32());
					} while(source.TryReadFieldHeader(tag0));
				} else {
					SubItemToken token0 = ProtoReader.StartSubItem(source);
					while(ProtoReader.HasSubValue(WireType.Variant, source)) {
						val_23.Add(source.ReadInt32());
					}
					
					ProtoReader.EndSubItem(token0, source);
				}
				
				List<int> val_25 = (append_list_0 == val_23) ? null : val_23;
				if(val_25 != null) {
					sub_22.spells = val_25;
				} else { // pass
				}
				
				break;
			}		
			case 9:
			{
				if(obj == null) {
					ProtoReader.NoteObject(obj = new WWData.PlayerUnitedData(), source);
				}	
				obj.wizardPoint = source.ReadInt32();
				break;
			}		
			case 10:
			{
				if(obj == null) {
					ProtoReader.NoteObject(obj = new WWData.PlayerUnitedData(), source);
				}	
				obj.showHat = source.ReadBoolean();
				break;
			}		
			case 11:
			{
				if(obj == null) {
					ProtoReader.NoteObject(obj = new WWData.PlayerUnitedData(), source);
				}	
				obj.victoryBattleCount = source.ReadInt32();
				break;
			}		
			case 12:
			{
				if(obj == null) {
					ProtoReader.NoteObject(obj = new WWData.PlayerUnitedData(), source);
				}	
				obj.totalBattleCount = source.ReadInt32();
				break;
			}		
			case 13:
			{
				if(obj == null) {
					ProtoReader.NoteObject(obj = new WWData.PlayerUnitedData(), source);
				}	
				obj.wpRank = source.ReadInt32();
				break;
			}		
			case 14:
			{
				if(obj == null) {
					ProtoReader.NoteObject(obj = new WWData.PlayerUnitedData(), source);
				}	
				obj.gold = source.ReadInt32();
				break;
			}		
			case 15:
			{
				if(obj == null) {
					ProtoReader.NoteObject(obj = new WWData.PlayerUnitedData(), source);
				}	
				obj.crystal = source.ReadInt32();
				break;
			}		
			case 16:
			{
				if(obj == null) {
					ProtoReader.NoteObject(obj = new WWData.PlayerUnitedData(), source);
				}	
				obj.health = source.ReadInt32();
				break;
			}		
			case 17:
			{
				if(obj == null) {
					ProtoReader.NoteObject(obj = new WWData.PlayerUnitedData(), source);
				}	
				obj.exp = source.ReadInt32();
				break;
			}		
			case 18:
			{
				if(obj == null) {
					ProtoReader.NoteObject(obj = new WWData.PlayerUnitedData(), source);
				}	
				obj.energy = source.ReadInt32();
				break;
			}		
			case 19:
			{
				if(obj == null) {
					ProtoReader.NoteObject(obj = new WWData.PlayerUnitedData(), source);
				}	
				obj.stamina = source.ReadInt32();
				break;
			}		
			case 20:
			{
				if(obj == null) {
					ProtoReader.NoteObject(obj = new WWData.PlayerUnitedData(), source);
				}	
				obj.huntChance = source.ReadInt32();
				break;
			}		
			case 21:
			{
				if(obj == null) {
					ProtoReader.NoteObject(obj = new WWData.PlayerUnitedData(), source);
				}	
				WWData.PlayerUnitedData sub_56 = obj;
				List<int> val_57 = sub_56.specialItemCounts;
				List<int> append_list_1 = val_57;
				if(val_57 == null) {
					val_57 = new List<int>();
				}	
				if(source.WireType != WireType.String) {
					int tag1 = source.FieldNumber;
					do {
						val_57.Add(source.ReadInt32());
					} while(source.TryReadFieldHeader(tag1));
				} else {
					SubItemToken token1 = ProtoReader.StartSubItem(source);
					while(ProtoReader.HasSubValue(WireType.Variant, source)) {
						val_57.Add(source.ReadInt32());
					}
					
					ProtoReader.EndSubItem(token1, source);
				}
				
				List<int> val_59 = (append_list_1 == val_57) ? null : val_57;
				if(val_59 != null) {
					sub_56.specialItemCounts = val_59;
				} else { // pass
				}
				
				break;
			}		
			case 22:
			{
				int tag;
				if(obj == null) {
					ProtoReader.NoteObject(obj = new WWData.PlayerUnitedData(), source);
				}	
				WWData.PlayerUnitedData sub_67 = obj;
				List<WWData.IntValuePair> list2 = sub_67.battleBoostItems;
				List<WWData.IntValuePair> append_list_3 = list2;
				if(list2 == null) {
					list2 = new List<WWData.IntValuePair>();
				}	
				// Consecutive field-22 headers are taken by the do-while. A field-22 run that
				// reappears after other fields re-enters this case and appends to the list stored
				// the first time.
				tag = source.FieldNumber;
				do {
					List<WWData.IntValuePair> list3 = list2;
					SubItemToken token0 = ProtoReader.StartSubItem(source);
					WWData.IntValuePair tmp = Read((WWData.IntValuePair)null, source);
					ProtoReader.EndSubItem(token0, source);
					list3.Add(tmp);
				} while(source.TryReadFieldHeader(tag));
				List<WWData.IntValuePair> val_69 = (append_list_3 == list2) ? null : list2;
				if(val_69 != null) {
					sub_67.battleBoostItems = val_69;
				} else { // pass
				}
				
				break;
			}		
			case 23:
			{
				if(obj == null) {
					ProtoReader.NoteObject(obj = new WWData.PlayerUnitedData(), source);
				}	
				WWData.PlayerUnitedData sub_70 = obj;
				string text2 = source.ReadString();
				string val_71 = text2;
				if(val_71 != null) {
					sub_70.udid = val_71;
				} else { // pass
				}
				
				break;
			}		
			case 24:
			{
				int tag0;
				if(obj == null) {
					ProtoReader.NoteObject(obj = new WWData.PlayerUnitedData(), source);
				}	
				WWData.PlayerUnitedData sub_74 = obj;
				List<WWData.ItemData> list1 = sub_74.items;
				List<WWData.ItemData> append_list_5 = list1;
				if(list1 == null) {
					list1 = new List<WWData.ItemData>();
				}	
				tag0 = source.FieldNumber;
				do {
					List<WWData.ItemData> list2 = list1;
					SubItemToken token1 = ProtoReader.StartSubItem(source);
					// ItemData's reader fills itemId, weared and its own gem list from inside the
					// field-24 block.
					WWData.ItemData tmp0 = Read((WWData.ItemData)null, source);
					ProtoReader.EndSubItem(token1, source);
					list2.Add(tmp0);
				} while(source.TryReadFieldHeader(tag0));
				List<WWData.ItemData> val_76 = (append_list_5 == list1) ? null : list1;
				if(val_76 != null) {
					sub_74.items = val_76;
				} else { // pass
				}
				
				break;
			}		
			case 25:
			{
				int tag1;
				if(obj == null) {
					ProtoReader.NoteObject(obj = new WWData.PlayerUnitedData(), source);
				}	
				WWData.PlayerUnitedData sub_80 = obj;
				List<WWData.GemData> list0 = sub_80.gems;
				List<WWData.GemData> append_list_7 = list0;
				if(list0 == null) {
					list0 = new List<WWData.GemData>();
				}	
				tag1 = source.FieldNumber;
				do {
					List<WWData.GemData> list1 = list0;
					SubItemToken token2 = ProtoReader.StartSubItem(source);
					// GemData's fields 1 and 2 are scoped to this sub-item, so they do not collide
					// with PlayerUnitedData's own fields 1 and 2.
					WWData.GemData tmp1 = Read((WWData.GemData)null, source);
					ProtoReader.EndSubItem(token2, source);
					list1.Add(tmp1);
				} while(source.TryReadFieldHeader(tag1));
				List<WWData.GemData> val_82 = (append_list_7 == list0) ? null : list0;
				if(val_82 != null) {
					sub_80.gems = val_82;
				} else { // pass
				}
				
				break;
			}		
			default:
			{
				if(obj == null) {
					ProtoReader.NoteObject(obj = new WWData.PlayerUnitedData(), source);
				}	
				source.SkipField();
				break;
			}
		} // switch
		} // while
		if(obj == null) {
				ProtoReader.NoteObject(obj = new WWData.PlayerUnitedData(), source);
		}	
		
		return obj;
	}
	
	/// <summary>
	/// unlockedSpots is a repeated int written unpacked, and geGameArchives is a repeated message.
	/// A zero or false scalar is omitted like everywhere else.
	/// </summary>
	private static void Write(WWData.MapBattleArchive obj, ProtoWriter dest)
	{
		if(obj.GetType() != typeof(WWData.MapBattleArchive)) {
			TypeModel.ThrowUnexpectedSubtype(typeof(WWData.MapBattleArchive), obj.GetType());
		}	
		List<int> list;	
		int num;	
		bool val_12;	
		List<WWData.GemGameArchive> list3;	
		// write fields
		if((list = obj.unlockedSpots) != null) {
		foreach(int list_iter in list) {
			// Header 0x08 per spot. A spot numbered 0 is still written, because list elements are
			// not filtered.
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
			ProtoWriter.WriteInt32(list_iter, dest);
		}
		} else { // pass
		}
		if((num = obj.lastUnlockMapArea) != 0) {
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
			ProtoWriter.WriteInt32(num, dest);
		} else { // pass
		}
		if((num = obj.lastEnterMapArea) != 0) {
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
			ProtoWriter.WriteInt32(num, dest);
		} else { // pass
		}
		if((val_12 = obj.allAreaClear) != false) {
			ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest);
			ProtoWriter.WriteBoolean(val_12, dest);
		} else { // pass
		}
		if((list3 = obj.geGameArchives) != null) {
		foreach(WWData.GemGameArchive list3_iter in list3) {
			// Each GemGameArchive goes under field 5, header (5 << 3) | 2 = 42 = 0x2A.
			ProtoWriter.WriteFieldHeader(5, WireType.String, dest);
			SubItemToken token = ProtoWriter.StartSubItem(list3_iter, dest);
			Write(list3_iter, dest);
			ProtoWriter.EndSubItem(token, dest);
		}
		} else { // pass
		}
	}
	
	/// <summary>
	/// Both lists append to any list the passed object already holds, so reusing an instance for a
	/// second read makes them grow.
	/// </summary>
	private static WWData.MapBattleArchive Read(WWData.MapBattleArchive obj, ProtoReader source)
	{
		int num;
		
		while((num = source.ReadFieldHeader()) > 0) {
		switch(num)
		{
			case 1:
			{
				if(obj == null) {
					ProtoReader.NoteObject(obj = new WWData.MapBattleArchive(), source);
				}	
				WWData.MapBattleArchive sub_0 = obj;
				List<int> val_1 = sub_0.unlockedSpots;
				List<int> append_list_0 = val_1;
				if(val_1 == null) {
					val_1 = new List<int>();
				}	
				if(source.WireType != WireType.String) {
					int tag0 = source.FieldNumber;
					do {
						val_1.Add(source.ReadInt32());
					} while(source.TryReadFieldHeader(tag0));
				} else {
					SubItemToken token0 = ProtoReader.StartSubItem(source);
					while(ProtoReader.HasSubValue(WireType.Variant, source)) {
						val_1.Add(source.ReadInt32());
					}
					
					ProtoReader.EndSubItem(token0, source);
				}
				
				List<int> val_3 = (append_list_0 == val_1) ? null : val_1;
				if(val_3 != null) {
					sub_0.unlockedSpots = val_3;
				} else { // pass
				}
				
				break;
			}		
			case 2:
			{
				if(obj == null) {
					ProtoReader.NoteObject(obj = new WWData.MapBattleArchive(), source);
				}	
				obj.lastUnlockMapArea = source.ReadInt32();
				break;
			}		
			case 3:
			{
				if(obj == null) {
					ProtoReader.NoteObject(obj = new WWData.MapBattleArchive(), source);
				}	
				obj.lastEnterMapArea = source.ReadInt32();
				break;
			}		
			case 4:
			{
				if(obj == null) {
					ProtoReader.NoteObject(obj = new WWData.MapBattleArchive(), source);
				}	
				obj.allAreaClear = source.ReadBoolean();
				break;
			}		
			case 5:
			{
				int tag;
				if(obj == null) {
					ProtoReader.NoteObject(obj = new WWData.MapBattleArchive(), source);
				}	
				WWData.MapBattleArchive sub_14 = obj;
				List<WWData.GemGameArchive> list1 = sub_14.geGameArchives;
				List<WWData.GemGameArchive> append_list_3 = list1;
				if(list1 == null) {
					list1 = new List<WWData.GemGameArchive>();
				}	
				tag = source.FieldNumber;
				do {
					List<WWData.GemGameArchive> list2 = list1;
					SubItemToken token = ProtoReader.StartSubItem(source);
					// Each GemGameArchive is built from null, and its own gem pairs are read
					// inside this sub-item.
					WWData.GemGameArchive tmp = Read((WWData.GemGameArchive)null, source);
					ProtoReader.EndSubItem(token, source);
					list2.Add(tmp);
				} while(source.TryReadFieldHeader(tag));
				List<WWData.GemGameArchive> val_16 = (append_list_3 == list1) ? null : list1;
				if(val_16 != null) {
					sub_14.geGameArchives = val_16;
				} else { // pass
				}
				
				break;
			}		
			default:
			{
				if(obj == null) {
					ProtoReader.NoteObject(obj = new WWData.MapBattleArchive(), source);
				}	
				source.SkipField();
				break;
			}
		} // switch
		} // while
		if(obj == null) {
				ProtoReader.NoteObject(obj = new WWData.MapBattleArchive(), source);
		}	
		
		return obj;
	}
	
	/// <summary>
	/// Writes a mini-game entry: the owner code as a string, the spawn time as a 64-bit varint and
	/// the game id as a 32-bit varint.
	/// </summary>
	private static void Write(WWData.MiniGameData obj, ProtoWriter dest)
	{
		if(obj.GetType() != typeof(WWData.MiniGameData)) {
			TypeModel.ThrowUnexpectedSubtype(typeof(WWData.MiniGameData), obj.GetType());
		}	
		string str;	
		long num;	
		int num0;	
		// write fields
		if((str = obj.homeOwnerMagicCode) != null) {
			// Header (1 << 3) | 2 = 0x0A, then the UTF-8 length and bytes.
			ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
			ProtoWriter.WriteString(str, dest);
		} else { // pass
		}
		// The long timestamp is stored as a plain varint via WriteInt64. Zero is omitted, and a
		// negative value takes 10 bytes.
		if((num = obj.lastSpawnTime) != 0) {
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
			ProtoWriter.WriteInt64(num, dest);
		} else { // pass
		}
		if((num0 = obj.gameId) != 0) {
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
			ProtoWriter.WriteInt32(num0, dest);
		} else { // pass
		}
	}
	
	/// <summary>
	/// Fields not present keep the passed object's values. With obj null, a new MiniGameData gets
	/// only what is in the stream.
	/// </summary>
	private static WWData.MiniGameData Read(WWData.MiniGameData obj, ProtoReader source)
	{
		int num;
		
		while((num = source.ReadFieldHeader()) > 0) {
		switch(num)
		{
			case 1:
			{
				if(obj == null) {
					ProtoReader.NoteObject(obj = new WWData.MiniGameData(), source);
				}	
				WWData.MiniGameData sub_0 = obj;
				string text0 = source.ReadString();
				string val_1 = text0;
				if(val_1 != null) {
					sub_0.homeOwnerMagicCode = val_1;
				} else { // pass
				}
				
				break;
			}		
			case 2:
			{
				if(obj == null) {
					ProtoReader.NoteObject(obj = new WWData.MiniGameData(), source);
				}	
				// ReadInt64 matches the writer's WriteInt64, so values beyond the int range come
				// back intact.
				obj.lastSpawnTime = source.ReadInt64();
				break;
			}		
			case 3:
			{
				if(obj == null) {
					ProtoReader.NoteObject(obj = new WWData.MiniGameData(), source);
				}	
				obj.gameId = source.ReadInt32();
				break;
			}		
			default:
			{
				if(obj == null) {
					ProtoReader.NoteObject(obj = new WWData.MiniGameData(), source);
				}	
				source.SkipField();
				break;
			}
		} // switch
		} // while
		if(obj == null) {
				ProtoReader.NoteObject(obj = new WWData.MiniGameData(), source);
		}	
		
		return obj;
	}
	
	/// <summary>
	/// Wraps the list of MiniGameData. With a null or empty list the archive writes no bytes at
	/// all.
	/// </summary>
	private static void Write(WWData.MiniGameArchive obj, ProtoWriter dest)
	{
		if(obj.GetType() != typeof(WWData.MiniGameArchive)) {
			TypeModel.ThrowUnexpectedSubtype(typeof(WWData.MiniGameArchive), obj.GetType());
		}	
		List<WWData.MiniGameData> list;	
		// write fields
		if((list = obj.data) != null) {
		foreach(WWData.MiniGameData list_iter in list) {
			// Each MiniGameData is length-prefixed under field 1, and list order is kept on
			// reading.
			ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
			SubItemToken token = ProtoWriter.StartSubItem(list_iter, dest);
			Write(list_iter, dest);
			ProtoWriter.EndSubItem(token, dest);
		}
		} else { // pass
		}
	}
	
	/// <summary>
	/// Collects field-1 runs into data the same way PetInfoList does.
	/// </summary>
	private static WWData.MiniGameArchive Read(WWData.MiniGameArchive obj, ProtoReader source)
	{
		int num;
		
		while((num = source.ReadFieldHeader()) > 0) {
		switch(num)
		{
			case 1:
			{
				int tag;
				if(obj == null) {
					ProtoReader.NoteObject(obj = new WWData.MiniGameArchive(), source);
				}	
				WWData.MiniGameArchive sub_0 = obj;
				List<WWData.MiniGameData> list0 = sub_0.data;
				List<WWData.MiniGameData> append_list_0 = list0;
				if(list0 == null) {
					list0 = new List<WWData.MiniGameData>();
				}	
				tag = source.FieldNumber;
				do {
					List<WWData.MiniGameData> list1 = list0;
					SubItemToken token = ProtoReader.StartSubItem(source);
					WWData.MiniGameData tmp = Read((WWData.MiniGameData)null, source);
					ProtoReader.EndSubItem(token, source);
					list1.Add(tmp);
				} while(source.TryReadFieldHeader(tag));
				List<WWData.MiniGameData> val_2 = (append_list_0 == list0) ? null : list0;
				if(val_2 != null) {
					sub_0.data = val_2;
				} else { // pass
				}
				
				break;
			}		
			default:
			{
				if(obj == null) {
					ProtoReader.NoteObject(obj = new WWData.MiniGameArchive(), source);
				}	
				source.SkipField();
				break;
			}
		} // switch
		} // while
		if(obj == null) {
				ProtoReader.NoteObject(obj = new WWData.MiniGameArchive(), source);
		}	
		
		return obj;
	}
	
	/// <summary>
	/// Time fields are longs and counts are ints. Each is skipped when zero, and each flag is
	/// skipped when false.
	/// </summary>
	private static void Write(WWData.PersonalInfo obj, ProtoWriter dest)
	{
		if(obj.GetType() != typeof(WWData.PersonalInfo)) {
			TypeModel.ThrowUnexpectedSubtype(typeof(WWData.PersonalInfo), obj.GetType());
		}	
		int num;	
		long num1;	
		int num2;	
		bool val_6;	
		long num4;	
		// write fields
		if((num = obj.clientVersion) != 0) {
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
			ProtoWriter.WriteInt32(num, dest);
		} else { // pass
		}
		// Times use WriteInt64. A value such as 1,000,000,000 needs five varint bytes, since each
		// byte carries seven bits and the value lies between 2^28 and 2^35.
		if((num1 = obj.lastRegenEnergyTime) != 0) {
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
			ProtoWriter.WriteInt64(num1, dest);
		} else { // pass
		}
		if((num1 = obj.lastRegenStaminaTime) != 0) {
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
			ProtoWriter.WriteInt64(num1, dest);
		} else { // pass
		}
		if((num = obj.continuousDays) != 0) {
			ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest);
			ProtoWriter.WriteInt32(num, dest);
		} else { // pass
		}
		if((num1 = obj.lastDailyRewardTime) != 0) {
			ProtoWriter.WriteFieldHeader(5, WireType.Variant, dest);
			ProtoWriter.WriteInt64(num1, dest);
		} else { // pass
		}
		if((num1 = obj.lastUpdateTime) != 0) {
			ProtoWriter.WriteFieldHeader(6, WireType.Variant, dest);
			ProtoWriter.WriteInt64(num1, dest);
		} else { // pass
		}
		if((val_6 = obj.soundOff) != false) {
			ProtoWriter.WriteFieldHeader(7, WireType.Variant, dest);
			ProtoWriter.WriteBoolean(val_6, dest);
		} else { // pass
		}
		if((val_6 = obj.tutorialShow) != false) {
			ProtoWriter.WriteFieldHeader(8, WireType.Variant, dest);
			ProtoWriter.WriteBoolean(val_6, dest);
		} else { // pass
		}
		if((val_6 = obj.firstLevelClearRewarded) != false) {
			ProtoWriter.WriteFieldHeader(9, WireType.Variant, dest);
			ProtoWriter.WriteBoolean(val_6, dest);
		} else { // pass
		}
		if((val_6 = obj.removeAds) != false) {
			ProtoWriter.WriteFieldHeader(10, WireType.Variant, dest);
			ProtoWriter.WriteBoolean(val_6, dest);
		} else { // pass
		}
		if((num4 = obj.chartBoostLastShowTime) != 0) {
			ProtoWriter.WriteFieldHeader(11, WireType.Variant, dest);
			ProtoWriter.WriteInt64(num4, dest);
		} else { // pass
		}
		// xmasPresentRewardCount is an int at field 12, header (12 << 3) = 96 = 0x60.
		if((num2 = obj.xmasPresentRewardCount) != 0) {
			ProtoWriter.WriteFieldHeader(12, WireType.Variant, dest);
			ProtoWriter.WriteInt32(num2, dest);
		} else { // pass
		}
		if((val_6 = obj.xmasPresentPackage) != false) {
			ProtoWriter.WriteFieldHeader(13, WireType.Variant, dest);
			ProtoWriter.WriteBoolean(val_6, dest);
		} else { // pass
		}
		if((val_6 = obj.quickClearEnabled) != false) {
			ProtoWriter.WriteFieldHeader(14, WireType.Variant, dest);
			ProtoWriter.WriteBoolean(val_6, dest);
		} else { // pass
		}
		if((num4 = obj.lastPVPBattleTime) != 0) {
			ProtoWriter.WriteFieldHeader(15, WireType.Variant, dest);
			ProtoWriter.WriteInt64(num4, dest);
		} else { // pass
		}
		if((num1 = obj.buyStaminaTime) != 0) {
			ProtoWriter.WriteFieldHeader(16, WireType.Variant, dest);
			ProtoWriter.WriteInt64(num1, dest);
		} else { // pass
		}
		// buyStaminaCount at field 17 has header (17 << 3) = 136, written 0x88 0x01.
		if((num2 = obj.buyStaminaCount) != 0) {
			ProtoWriter.WriteFieldHeader(17, WireType.Variant, dest);
			ProtoWriter.WriteInt32(num2, dest);
		} else { // pass
		}
	}
	
	/// <summary>
	/// Each case sets one member. Counts use ReadInt32, time fields ReadInt64 and flags
	/// ReadBoolean, matching the writer.
	/// </summary>
	private static WWData.PersonalInfo Read(WWData.PersonalInfo obj, ProtoReader source)
	{
		int num;
		
		while((num = source.ReadFieldHeader()) > 0) {
		switch(num)
		{
			case 1:
			{
				if(obj == null) {
					ProtoReader.NoteObject(obj = new WWData.PersonalInfo(), source);
				}	
				obj.clientVersion = source.ReadInt32();
				break;
			}		
			case 2:
			{
				if(obj == null) {
					ProtoReader.NoteObject(obj = new WWData.PersonalInfo(), source);
				}	
				obj.lastRegenEnergyTime = source.ReadInt64();
				break;
			}		
			case 3:
			{
				if(obj == null) {
					ProtoReader.NoteObject(obj = new WWData.PersonalInfo(), source);
				}	
				obj.lastRegenStaminaTime = source.ReadInt64();
				break;
			}		
			case 4:
			{
				if(obj == null) {
					ProtoReader.NoteObject(obj = new WWData.PersonalInfo(), source);
				}	
				obj.continuousDays = source.ReadInt32();
				break;
			}		
			case 5:
			{
				if(obj == null) {
					ProtoReader.NoteObject(obj = new WWData.PersonalInfo(), source);
				}	
				obj.lastDailyRewardTime = source.ReadInt64();
				break;
			}		
			case 6:
			{
				if(obj == null) {
					ProtoReader.NoteObject(obj = new WWData.PersonalInfo(), source);
				}	
				obj.lastUpdateTime = source.ReadInt64();
				break;
			}		
			case 7:
			{
				if(obj == null) {
					ProtoReader.NoteObject(obj = new WWData.PersonalInfo(), source);
				}	
				obj.soundOff = source.ReadBoolean();
				break;
			}		
			case 8:
			{
				if(obj == null) {
					ProtoReader.NoteObject(obj = new WWData.PersonalInfo(), source);
				}	
				obj.tutorialShow = source.ReadBoolean();
				break;
			}		
			case 9:
			{
				if(obj == null) {
					ProtoReader.NoteObject(obj = new WWData.PersonalInfo(), source);
				}	
				obj.firstLevelClearRewarded = source.ReadBoolean();
				break;
			}		
			case 10:
			{
				if(obj == null) {
					ProtoReader.NoteObject(obj = new WWData.PersonalInfo(), source);
				}	
				obj.removeAds = source.ReadBoolean();
				break;
			}		
			case 11:
			{
				if(obj == null) {
					ProtoReader.NoteObject(obj = new WWData.PersonalInfo(), source);
				}	
				obj.chartBoostLastShowTime = source.ReadInt64();
				break;
			}		
			case 12:
			{
				if(obj == null) {
					ProtoReader.NoteObject(obj = new WWData.PersonalInfo(), source);
				}	
				obj.xmasPresentRewardCount = source.ReadInt32();
				break;
			}		
			case 13:
			{
				if(obj == null) {
					ProtoReader.NoteObject(obj = new WWData.PersonalInfo(), source);
				}	
				obj.xmasPresentPackage = source.ReadBoolean();
				break;
			}		
			case 14:
			{
				if(obj == null) {
					ProtoReader.NoteObject(obj = new WWData.PersonalInfo(), source);
				}	
				obj.quickClearEnabled = source.ReadBoolean();
				break;
			}		
			case 15:
			{
				if(obj == null) {
					ProtoReader.NoteObject(obj = new WWData.PersonalInfo(), source);
				}	
				obj.lastPVPBattleTime = source.ReadInt64();
				break;
			}		
			case 16:
			{
				if(obj == null) {
					ProtoReader.NoteObject(obj = new WWData.PersonalInfo(), source);
				}	
				obj.buyStaminaTime = source.ReadInt64();
				break;
			}		
			case 17:
			{
				if(obj == null) {
					ProtoReader.NoteObject(obj = new WWData.PersonalInfo(), source);
				}	
				obj.buyStaminaCount = source.ReadInt32();
				break;
			}		
			default:
			{
				if(obj == null) {
					ProtoReader.NoteObject(obj = new WWData.PersonalInfo(), source);
				}	
				source.SkipField();
				break;
			}
		} // switch
		} // while
		if(obj == null) {
				ProtoReader.NoteObject(obj = new WWData.PersonalInfo(), source);
		}	
		
		return obj;
	}
	
	private static void Write(WWData.PVPPlayerCache obj, ProtoWriter dest)
	{
		if(obj.GetType() != typeof(WWData.PVPPlayerCache)) {
			TypeModel.ThrowUnexpectedSubtype(typeof(WWData.PVPPlayerCache), obj.GetType());
		}	
		List<WWData.PlayerUnitedData> list;	
		List<bool> list2;	
		long num;	
		// write fields
		if((list = obj.players) != null) {
		// Each cached player is a full PlayerUnitedData sub-message under field 1, so one entry
		// can hold its own item and gem lists nested inside it.
		foreach(WWData.PlayerUnitedData list_iter in list) {
			ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
			SubItemToken token = ProtoWriter.StartSubItem(list_iter, dest);
			Write(list_iter, dest);
			ProtoWriter.EndSubItem(token, dest);
		}
		} else { // pass
		}
		// Each bool is written as its own header plus one byte (0 or 1), so a false entry still
		// takes space and list positions are kept.
		if((list2 = obj.playerBattleResults) != null) {
		foreach(bool list2_iter in list2) {
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
			ProtoWriter.WriteBoolean(list2_iter, dest);
		}
		} else { // pass
		}
		// nextRefreshTime is a long at field 3, header 0x18.
		if((num = obj.nextRefreshTime) != 0) {
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
			ProtoWriter.WriteInt64(num, dest);
		} else { // pass
		}
	}
	
	/// <summary>
	/// players and playerBattleResults are each filled from their own field. Nothing here ties the
	/// two lists' lengths together.
	/// </summary>
	private static WWData.PVPPlayerCache Read(WWData.PVPPlayerCache obj, ProtoReader source)
	{
		int num;
		
		while((num = source.ReadFieldHeader()) > 0) {
		switch(num)
		{
			case 1:
			{
				int tag;
				if(obj == null) {
					ProtoReader.NoteObject(obj = new WWData.PVPPlayerCache(), source);
				}	
				WWData.PVPPlayerCache sub_0 = obj;
				List<WWData.PlayerUnitedData> list1 = sub_0.players;
				List<WWData.PlayerUnitedData> append_list_0 = list1;
				if(list1 == null) {
					list1 = new List<WWData.PlayerUnitedData>();
				}	
				tag = source.FieldNumber;
				do {
					List<WWData.PlayerUnitedData> list2 = list1;
					SubItemToken token = ProtoReader.StartSubItem(source);
					// Cached opponents are read as full PlayerUnitedData records, each into a new
					// instance.
					WWData.PlayerUnitedData tmp = Read((WWData.PlayerUnitedData)null, source);
					ProtoReader.EndSubItem(token, source);
					list2.Add(tmp);
				} while(source.TryReadFieldHeader(tag));
				List<WWData.PlayerUnitedData> val_2 = (append_list_0 == list1) ? null : list1;
				if(val_2 != null) {
					sub_0.players = val_2;
				} else { // pass
				}
				
				break;
			}		
			case 2:
			{
				if(obj == null) {
					ProtoReader.NoteObject(obj = new WWData.PVPPlayerCache(), source);
				}	
				WWData.PVPPlayerCache sub_3 = obj;
				List<bool> val_4 = sub_3.playerBattleResults;
				List<bool> append_list_1 = val_4;
				if(val_4 == null) {
					val_4 = new List<bool>();
				}	
				// A packed block of bools is also accepted, with each value read as a single
				// varint.
				if(source.WireType != WireType.String) {
					int tag0 = source.FieldNumber;
					do {
						val_4.Add(source.ReadBoolean());
					} while(source.TryReadFieldHeader(tag0));
				} else {
					SubItemToken token0 = ProtoReader.StartSubItem(source);
					while(ProtoReader.HasSubValue(WireType.Variant, source)) {
						val_4.Add(source.ReadBoolean());
					}
					
					ProtoReader.EndSubItem(token0, source);
				}
				
				List<bool> val_6 = (append_list_1 == val_4) ? null : val_4;
				if(val_6 != null) {
					sub_3.playerBattleResults = val_6;
				} else { // pass
				}
				
				break;
			}		
			case 3:
			{
				if(obj == null) {
					ProtoReader.NoteObject(obj = new WWData.PVPPlayerCache(), source);
				}	
				obj.nextRefreshTime = source.ReadInt64();
				break;
			}		
			default:
			{
				if(obj == null) {
					ProtoReader.NoteObject(obj = new WWData.PVPPlayerCache(), source);
				}	
				source.SkipField();
				break;
			}
		} // switch
		} // while
		if(obj == null) {
				ProtoReader.NoteObject(obj = new WWData.PVPPlayerCache(), source);
		}	
		
		return obj;
	}
	
	/// <summary>
	/// Two ints under fields 1 and 2. gemId = 4 with count = 0 writes 0x08 0x04 only.
	/// </summary>
	private static void Write(WWData.GemData obj, ProtoWriter dest)
	{
		if(obj.GetType() != typeof(WWData.GemData)) {
			TypeModel.ThrowUnexpectedSubtype(typeof(WWData.GemData), obj.GetType());
		}	
		int num;	
		// write fields
		if((num = obj.gemId) != 0) {
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
			ProtoWriter.WriteInt32(num, dest);
		} else { // pass
		}
		if((num = obj.count) != 0) {
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
			ProtoWriter.WriteInt32(num, dest);
		} else { // pass
		}
	}
	
	/// <summary>
	/// Reads gemId and count. As an element of PlayerUnitedData.gems it is read from null, so each
	/// one is a new instance.
	/// </summary>
	private static WWData.GemData Read(WWData.GemData obj, ProtoReader source)
	{
		int num;
		
		while((num = source.ReadFieldHeader()) > 0) {
		switch(num)
		{
			case 1:
			{
				if(obj == null) {
					ProtoReader.NoteObject(obj = new WWData.GemData(), source);
				}	
				obj.gemId = source.ReadInt32();
				break;
			}		
			case 2:
			{
				if(obj == null) {
					ProtoReader.NoteObject(obj = new WWData.GemData(), source);
				}	
				obj.count = source.ReadInt32();
				break;
			}		
			default:
			{
				if(obj == null) {
					ProtoReader.NoteObject(obj = new WWData.GemData(), source);
				}	
				source.SkipField();
				break;
			}
		} // switch
		} // while
		if(obj == null) {
				ProtoReader.NoteObject(obj = new WWData.GemData(), source);
		}	
		
		return obj;
	}
	
	/// <summary>
	/// Writes an item's id, its worn flag and its gem ids under fields 1 to 3.
	/// </summary>
	private static void Write(WWData.ItemData obj, ProtoWriter dest)
	{
		if(obj.GetType() != typeof(WWData.ItemData)) {
			TypeModel.ThrowUnexpectedSubtype(typeof(WWData.ItemData), obj.GetType());
		}	
		int num;	
		bool val_2;	
		List<int> list;	
		// write fields
		if((num = obj.itemId) != 0) {
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
			ProtoWriter.WriteInt32(num, dest);
		} else { // pass
		}
		// The bool is written only when true. Reading sets it with ReadBoolean, so any nonzero
		// stored varint reads as true.
		if((val_2 = obj.weared) != false) {
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
			ProtoWriter.WriteBoolean(val_2, dest);
		} else { // pass
		}
		// Gem ids go under field 3, header 0x18, one per element.
		if((list = obj.gems) != null) {
		foreach(int list_iter in list) {
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
			ProtoWriter.WriteInt32(list_iter, dest);
		}
		} else { // pass
		}
	}
	
	/// <summary>
	/// Reads ItemData. Its gem list accepts both the unpacked and the packed form.
	/// </summary>
	private static WWData.ItemData Read(WWData.ItemData obj, ProtoReader source)
	{
		int num;
		
		while((num = source.ReadFieldHeader()) > 0) {
		switch(num)
		{
			case 1:
			{
				if(obj == null) {
					ProtoReader.NoteObject(obj = new WWData.ItemData(), source);
				}	
				obj.itemId = source.ReadInt32();
				break;
			}		
			case 2:
			{
				if(obj == null) {
					ProtoReader.NoteObject(obj = new WWData.ItemData(), source);
				}	
				obj.weared = source.ReadBoolean();
				break;
			}		
			case 3:
			{
				if(obj == null) {
					ProtoReader.NoteObject(obj = new WWData.ItemData(), source);
				}	
				WWData.ItemData sub_4 = obj;
				List<int> val_5 = sub_4.gems;
				List<int> append_list_0 = val_5;
				if(val_5 == null) {
					val_5 = new List<int>();
				}	
				if(source.WireType != WireType.String) {
					int tag0 = source.FieldNumber;
					do {
						val_5.Add(source.ReadInt32());
					} while(source.TryReadFieldHeader(tag0));
				} else {
					SubItemToken token0 = ProtoReader.StartSubItem(source);
					while(ProtoReader.HasSubValue(WireType.Variant, source)) {
						val_5.Add(source.ReadInt32());
					}
					
					ProtoReader.EndSubItem(token0, source);
				}
				
				List<int> val_7 = (append_list_0 == val_5) ? null : val_5;
				if(val_7 != null) {
					sub_4.gems = val_7;
				} else { // pass
				}
				
				break;
			}		
			default:
			{
				if(obj == null) {
					ProtoReader.NoteObject(obj = new WWData.ItemData(), source);
				}	
				source.SkipField();
				break;
			}
		} // switch
		} // while
		if(obj == null) {
				ProtoReader.NoteObject(obj = new WWData.ItemData(), source);
		}	
		
		return obj;
	}
	
	/// <summary>
	/// Writes mapArea, the spawn time and the IntValuePair gem list under fields 1 to 3.
	/// </summary>
	private static void Write(WWData.GemGameArchive obj, ProtoWriter dest)
	{
		if(obj.GetType() != typeof(WWData.GemGameArchive)) {
			TypeModel.ThrowUnexpectedSubtype(typeof(WWData.GemGameArchive), obj.GetType());
		}	
		int num;	
		long num0;	
		List<WWData.IntValuePair> list;	
		// write fields
		if((num = obj.mapArea) != 0) {
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
			ProtoWriter.WriteInt32(num, dest);
		} else { // pass
		}
		if((num0 = obj.lastSpawnTime) != 0) {
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
			ProtoWriter.WriteInt64(num0, dest);
		} else { // pass
		}
		// Each pair is a length-prefixed sub-message under field 3. Pairs whose two values are
		// both zero are written as empty sub-messages and still read back as elements.
		if((list = obj.gems) != null) {
		foreach(WWData.IntValuePair list_iter in list) {
			ProtoWriter.WriteFieldHeader(3, WireType.String, dest);
			SubItemToken token = ProtoWriter.StartSubItem(list_iter, dest);
			Write(list_iter, dest);
			ProtoWriter.EndSubItem(token, dest);
		}
		} else { // pass
		}
	}
	
	/// <summary>
	/// Reads the archive. Each gem pair is read into a new IntValuePair and appended to gems.
	/// </summary>
	private static WWData.GemGameArchive Read(WWData.GemGameArchive obj, ProtoReader source)
	{
		int num;
		
		while((num = source.ReadFieldHeader()) > 0) {
		switch(num)
		{
			case 1:
			{
				if(obj == null) {
					ProtoReader.NoteObject(obj = new WWData.GemGameArchive(), source);
				}	
				obj.mapArea = source.ReadInt32();
				break;
			}		
			case 2:
			{
				if(obj == null) {
					ProtoReader.NoteObject(obj = new WWData.GemGameArchive(), source);
				}	
				obj.lastSpawnTime = source.ReadInt64();
				break;
			}		
			case 3:
			{
				int tag;
				if(obj == null) {
					ProtoReader.NoteObject(obj = new WWData.GemGameArchive(), source);
				}	
				WWData.GemGameArchive sub_0 = obj;
				List<WWData.IntValuePair> list1 = sub_0.gems;
				List<WWData.IntValuePair> append_list_0 = list1;
				if(list1 == null) {
					list1 = new List<WWData.IntValuePair>();
				}	
				tag = source.FieldNumber;
				do {
					List<WWData.IntValuePair> list2 = list1;
					SubItemToken token = ProtoReader.StartSubItem(source);
					WWData.IntValuePair tmp = Read((WWData.IntValuePair)null, source);
					ProtoReader.EndSubItem(token, source);
					list2.Add(tmp);
				} while(source.TryReadFieldHeader(tag));
				List<WWData.IntValuePair> val_2 = (append_list_0 == list1) ? null : list1;
				if(val_2 != null) {
					sub_0.gems = val_2;
				} else { // pass
				}
				
				break;
			}		
			default:
			{
				if(obj == null) {
					ProtoReader.NoteObject(obj = new WWData.GemGameArchive(), source);
				}	
				source.SkipField();
				break;
			}
		} // switch
		} // while
		if(obj == null) {
				ProtoReader.NoteObject(obj = new WWData.GemGameArchive(), source);
		}	
		
		return obj;
	}
	
	// runtime code
	
	protected override int GetKeyImpl(Type type)
	{
		// The index in knownTypes is the key that Serialize and Deserialize switch on, so this
		// array's order and both switches must be changed together.
		int key = Array.IndexOf(knownTypes, type);
		// Array.IndexOf gives the PlayerData slot (0) for PlayerData, and that is remapped to 5 so
		// a PlayerData goes through the PlayerBaseData writer and reader. That is the path that
		// wraps the derived fields in field 100 and writes the base fields around them. So this
		// method never returns 0. Types not in knownTypes get -1.
		return key == 0 ? 5 : key;
	}
	
	/// <summary>
	/// A key with no case writes nothing and does not throw.
	/// </summary>
	protected override void Serialize(int key, object value, ProtoWriter dest)
	{
		// value is cast to the type its key names. A value of another type throws
		// InvalidCastException in that cast before anything is written.
		switch(key) {
		case 0:
			// Writes PlayerData's own fields at the current level, with no field-100 wrapper and
			// no base fields.
			Write((WWData.PlayerData)value, dest);
			break;
		case 1:
			Write((WWData.IntValuePair)value, dest);
			break;
		case 2:
			Write((WWData.PetInfo)value, dest);
			break;
		case 3:
			Write((WWData.PetInfoList)value, dest);
			break;
		case 4:
			// Unboxing requires value to be a boxed PlayerGender.
			Write((WWData.PlayerGender)value, dest);
			break;
		case 5:
			// PlayerData values also reach this case through the key remap, and the cast to
			// PlayerBaseData accepts them.
			Write((WWData.PlayerBaseData)value, dest);
			break;
		case 6:
			Write((WWData.PlayerUnitedData)value, dest);
			break;
		case 7:
			Write((WWData.MapBattleArchive)value, dest);
			break;
		case 8:
			Write((WWData.MiniGameData)value, dest);
			break;
		case 9:
			Write((WWData.MiniGameArchive)value, dest);
			break;
		case 10:
			Write((WWData.PersonalInfo)value, dest);
			break;
		case 11:
			Write((WWData.PVPPlayerCache)value, dest);
			break;
		case 12:
			Write((WWData.GemData)value, dest);
			break;
		case 13:
			Write((WWData.ItemData)value, dest);
			break;
		case 14:
			Write((WWData.GemGameArchive)value, dest);
			break;
		}
	}
	
	/// <summary>
	/// A key with no case returns null.
	/// </summary>
	protected override object Deserialize(int key, object value, ProtoReader source)
	{
		// value is the instance to merge into, or null to create one. The returned object is the
		// one to use: a null value yields a new object, and the enum comes back freshly boxed.
		switch(key) {		
		case 0:
			// Reads PlayerData fields straight from the current level, not from inside a field-100
			// block.
			return Read((WWData.PlayerData)value, source);
		case 1:
			return Read((WWData.IntValuePair)value, source);
		case 2:
			return Read((WWData.PetInfo)value, source);
		case 3:
			return Read((WWData.PetInfoList)value, source);
		case 4:
			// The enum goes through a helper because value may be null when boxed, and a direct
			// cast of null to the enum would throw.
			return Deserialize_0(value, source);
		case 5:
			// May return a PlayerData when the stream carries field 100.
			return Read((WWData.PlayerBaseData)value, source);
		case 6:
			return Read((WWData.PlayerUnitedData)value, source);
		case 7:
			return Read((WWData.MapBattleArchive)value, source);
		case 8:
			return Read((WWData.MiniGameData)value, source);
		case 9:
			return Read((WWData.MiniGameArchive)value, source);
		case 10:
			return Read((WWData.PersonalInfo)value, source);
		case 11:
			return Read((WWData.PVPPlayerCache)value, source);
		case 12:
			return Read((WWData.GemData)value, source);
		case 13:
			return Read((WWData.ItemData)value, source);
		case 14:
			return Read((WWData.GemGameArchive)value, source);
		}
		return null;
	}
	
	// helpers for reading
	internal static object Deserialize_0(object obj, ProtoReader source)
	{
		// A null value starts from the enum default, Male. The returned value is the boxed result,
		// since the enum cannot be filled in place.
		return Read((obj != null) ? ((WWData.PlayerGender)obj) : (default(WWData.PlayerGender)), source);
	}
}
