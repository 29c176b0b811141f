-- Reads JSON text into tables; numbers are floats, as all Lua numbers are for the game's C# side.
Json = {}

local escapes = { b = "\b", f = "\f", n = "\n", r = "\r", t = "\t" }

local function skip(s, i)
	return s:find("%S", i) or #s + 1
end

local function parseString(s, i)
	local out, j = {}, i + 1
	while true do
		local c = s:sub(j, j)
		if c == '"' then
			return table.concat(out), j + 1
		elseif c == "\\" then
			local e = s:sub(j + 1, j + 1)
			if e == "u" then
				out[#out + 1] = utf8.char(tonumber(s:sub(j + 2, j + 5), 16))
				j = j + 6
			else
				out[#out + 1] = escapes[e] or e
				j = j + 2
			end
		else
			out[#out + 1] = c
			j = j + 1
		end
	end
end

local function parse(s, i)
	i = skip(s, i)
	local c = s:sub(i, i)
	if c == "{" or c == "[" then
		local t, close = {}, c == "{" and "}" or "]"
		i = skip(s, i + 1)
		if s:sub(i, i) == close then
			return t, i + 1
		end
		while true do
			if close == "}" then
				local k
				k, i = parseString(s, skip(s, i))
				t[k], i = parse(s, skip(s, i) + 1)
			else
				t[#t + 1], i = parse(s, i)
			end
			i = skip(s, i)
			local d = s:sub(i, i)
			if d == close then
				return t, i + 1
			end
			i = i + 1
		end
	elseif c == '"' then
		return parseString(s, i)
	elseif s:sub(i, i + 3) == "true" then
		return true, i + 4
	elseif s:sub(i, i + 4) == "false" then
		return false, i + 5
	elseif s:sub(i, i + 3) == "null" then
		return nil, i + 4
	end
	local number = s:match("^-?[%d.eE+-]+", i)
	return tonumber(number) + 0.0, i + #number
end

function Json.decode(text)
	return (parse(text, 1))
end
