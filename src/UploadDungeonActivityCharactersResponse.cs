/*
 * Server reply to uploading dungeon activity characters, with no fields added.
 */
using com.tellaren.legend.net.protocol;

public class UploadDungeonActivityCharactersResponse : GResponse
{
}
