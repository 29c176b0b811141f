namespace g{
}
