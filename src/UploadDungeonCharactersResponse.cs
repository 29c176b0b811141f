/*
 * Server reply to uploading dungeon characters, with no fields added.
 */
using com.tellaren.legend.net.protocol;

public class UploadDungeonCharactersResponse : GResponse
{
}
