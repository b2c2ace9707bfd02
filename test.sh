#!/bin/sh
out=$(dotnet run --project src/NearMapPlugins/NearMapPlugin -- TIME=2020-01-01 TIME=2021-06-30 | tail -n 3)
echo "$out"
[ "$out" = "WorldMap EPSG:4326 DecimalDegree
[httpauth, false] [apikey, ] [TIME, 2020-01-01]
[httpauth, false] [apikey, ] [TIME, 2021-06-30]" ]
